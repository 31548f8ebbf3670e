/*
 * Supplies a unit together with a format string for displaying values.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IUnitProvider
    {
        IUnit Unit { get; }
        string Format { get; }
    }
}
