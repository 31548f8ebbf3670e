/*
 * Wraps one unit and reads its Format from that unit each time, so the two always match.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class UnitProvider : IUnitProvider
    {
        public UnitProvider(IUnit unit)
        {
            Unit = unit;
        }

        public IUnit Unit { get; }

        public string Format => Unit.Format;
    }
}
