/*
 * A unit within a scalar space. It has a symbol and a format string, converts values to and from
 * the space's pivot unit, and can normalize them.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IUnit
    {
        ScalarUnitSpace Space { get; }
        string Symbol { get; }
        string Format { get; }
        DoubleFraction ConvertToSpacePivotValue(DoubleFraction value);
        DoubleFraction ConvertFromSpacePivotValue(DoubleFraction value);
        DoubleFraction Normalize(DoubleFraction value);
    }
}
