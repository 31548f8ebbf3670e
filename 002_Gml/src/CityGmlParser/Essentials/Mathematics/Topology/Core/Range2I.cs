namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Interval [Min, Max] of integers (index ranges).
    /// </summary>
    public struct Range2I
    {
        public int Min;
        public int Max;

        public Range2I(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }
}
