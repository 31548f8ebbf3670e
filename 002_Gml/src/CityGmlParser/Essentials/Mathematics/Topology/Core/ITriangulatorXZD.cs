using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Triangulates vertices of the XZ plane bounded by the given edges (pairs of vertex indices).
    /// </summary>
    public interface ITriangulatorXZD
    {
        bool Triangulate(IList<PointXZD> inVertices, PointXZI[] edges, out PointXZD[] outVertices, out int[] outTriangles);
    }
}
