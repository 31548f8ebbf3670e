/*
 * Integer axis-aligned 3D box held as Min and Max corners with no tests of its own; the per-axis
 * extents are returned as double, widening each coordinate's int difference.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Box3I
    {
        public Point3I Min;
        public Point3I Max;

        public Point3I Size { get { return Max - Min; } }
        public double SizeX { get { return Max.X - Min.X; } }
        public double SizeY { get { return Max.Y - Min.Y; } }
        public double SizeZ { get { return Max.Z - Min.Z; } }

        public Box3I(Point3I min, Point3I max)
        {
            Min = min;
            Max = max;
        }

        public Box3I(int minX, int minY, int minZ, int maxX, int maxY, int maxZ)
        {
            Min = new Point3I(minX, minY, minZ);
            Max = new Point3I(maxX, maxY, maxZ);
        }
    }
}
