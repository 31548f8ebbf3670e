namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Slope in percent (100 * tan of the angle).
    /// </summary>
    public sealed class SlopePercentUnit : SlopeUnit
    {
        public SlopePercentUnit(ScalarUnitSpace space, string format) : base(space, "%", 100d, format)
        {
        }
    }
}
