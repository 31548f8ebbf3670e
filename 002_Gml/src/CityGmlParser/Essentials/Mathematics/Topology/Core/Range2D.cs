namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Interval [Min, Max] of doubles.
    /// </summary>
    public struct Range2D
    {
        public double Min;
        public double Max;

        public Range2D(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }
}
