/*
 * Single-precision 3D point with three float fields and a constructor only; it has no arithmetic.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point3F
    {
        public float X;
        public float Y;
        public float Z;

        public Point3F(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
