/*
 * Returns an enumerator over the XZ-plane neighbour points of a given point.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IPointXZDNeighbourEnumerable
    {
        IEnumerator<PointXZD> GetNeighbours(PointXZD p);
    }
}
