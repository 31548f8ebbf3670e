namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// A unit that is a fixed multiple of the pivot unit of its space (e.g. 1 km = 1000 m).
    /// </summary>
    public class ScalarUnit : IUnit
    {
        public readonly DoubleFraction PivotFactor;

        public ScalarUnit(ScalarUnitSpace space, string symbol, DoubleFraction pivotFactor, string format)
        {
            Space = space;
            Symbol = symbol;
            PivotFactor = pivotFactor;
            Format = format;
        }

        public ScalarUnitSpace Space { get; }
        public string Symbol { get; }
        public string Format { get; }

        public DoubleFraction ConvertToSpacePivotValue(DoubleFraction value) => value * PivotFactor;

        public DoubleFraction ConvertFromSpacePivotValue(DoubleFraction value) => value * PivotFactor.Inverse();

        public virtual DoubleFraction Normalize(DoubleFraction value) => ConvertFromSpacePivotValue(Space.Normalize(ConvertToSpacePivotValue(value)));
    }
}
