/*
 * Holds one boolean flag per axis, X, Y and Z, all set together through the constructor.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point3B
    {
        public bool X;
        public bool Y;
        public bool Z;

        public Point3B(bool x, bool y, bool z)
        {
            this.X = x;
            this.Y = y;                                                            
            this.Z = z;
        }
    }
}
