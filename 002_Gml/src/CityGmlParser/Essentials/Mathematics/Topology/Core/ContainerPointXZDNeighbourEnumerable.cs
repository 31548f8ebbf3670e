/*
 * Combines several neighbour sources into one. It yields all neighbours from the first source,
 * then the second, and so on in array order. Duplicates across sources are kept, and the
 * enumeration runs lazily as the caller advances.
 */
using System.Collections;
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class ContainerPointXZDNeighbourEnumerable : IPointXZDNeighbourEnumerable
    {
        public readonly IPointXZDNeighbourEnumerable[] PointXZDNeighbourEnumerables;

        public ContainerPointXZDNeighbourEnumerable(IPointXZDNeighbourEnumerable[] pointXZDNeighbourEnumerables)
        {
            PointXZDNeighbourEnumerables = pointXZDNeighbourEnumerables;
            // A null array is replaced with an empty one, so GetNeighbours then yields nothing
            // instead of failing.
            if (PointXZDNeighbourEnumerables == null) { PointXZDNeighbourEnumerables = new IPointXZDNeighbourEnumerable[0]; }
        }

        public IEnumerator<PointXZD> GetNeighbours(PointXZD p)
        {
            for (int i = 0; i < PointXZDNeighbourEnumerables.Length; ++i)
            {
                var ie = PointXZDNeighbourEnumerables[i].GetNeighbours(p);
                while (ie.MoveNext()) { yield return ie.Current; }
            }
        }
    }
}
