/*
 * A triangle held by value as three 3D corner points, stored in the order P0, P1, P2.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Triangle3D
    {
        public Point3D P0;
        public Point3D P1;
        public Point3D P2;

        public Triangle3D(Point3D p0, Point3D p1, Point3D p2)
        {
            P0 = p0;
            P1 = p1;
            P2 = p2;
        }
    }
}
