// Replacement for Clipper 6's PolyNode (Angus Johnson's ClipperLib, not served here): the node of a polygon tree
// that the project's PolyTree derives from, with its children list.
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Geometry.Core
{
    public class PolyNode
    {
        internal List<PolyNode> m_Childs = new List<PolyNode>();
    }
}
