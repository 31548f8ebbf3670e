/*
 * Groups one double and two ints as mutable public fields, with no behavior.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point1D2I
    {
        public double X;
        public int Y;
        public int Z;

        public Point1D2I(double x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
