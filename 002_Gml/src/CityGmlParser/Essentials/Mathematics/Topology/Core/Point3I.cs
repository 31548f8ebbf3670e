/*
 * Integer 3D point with component-wise subtraction. For example, (5,2,1) - (1,1,1) = (4,1,0). It
 * wraps on overflow when unchecked.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point3I
    {
        public int X;
        public int Y;
        public int Z;

        public Point3I(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Point3I operator -(Point3I left, Point3I right) => new Point3I(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
    }
}
