/*
 * Pairs a double with an int as two mutable public fields.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point1D1I
    {
        public double X;
        public int Y;

        public Point1D1I(double x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
