/*
 * Pairs a value with the unit it is expressed in; neither field can change after construction.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct UnitValue
    {
        public readonly IUnit Unit;
        public readonly DoubleFraction Value;

        public UnitValue(IUnit unit, DoubleFraction value)
        {
            Unit = unit;
            Value = value;
        }
    }
}
