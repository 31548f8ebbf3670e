/*
 * A triangle held by value as three PointXZD corners; the constructor only stores them in order.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct TriangleXZD
    {
        public PointXZD P0;
        public PointXZD P1;
        public PointXZD P2;

        public TriangleXZD(PointXZD p0, PointXZD p1, PointXZD p2)
        {
            P0 = p0;
            P1 = p1;
            P2 = p2;
        }
    }
}
