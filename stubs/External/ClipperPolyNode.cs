// Replacement for Clipper 6's PolyNode (Angus Johnson's ClipperLib, not served here): the node of a polygon tree
// that the project's PolyTree derives from, with its children list and parent link.
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Geometry.Core
{
    public class PolyNode
    {
        internal List<PolyNode> m_Childs = new List<PolyNode>();

        public PolyNode Parent { get; private set; }

        public List<PolyNode> Childs => m_Childs;

        internal void AddChild(PolyNode child)
        {
            child.Parent = this;
            m_Childs.Add(child);
        }
    }
}
