namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Gives the height (Y) at a point of the XZ plane, or null where it has none.
    /// </summary>
    public interface IHeightCalculator
    {
        double? Calculate(PointXZD p);
    }
}
