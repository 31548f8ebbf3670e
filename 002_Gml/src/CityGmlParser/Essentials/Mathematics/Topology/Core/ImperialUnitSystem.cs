/*
 * A singleton unit system, reached through the static Instance because the constructor is private.
 * It holds a length space pivoted on the yard and a separate area space pivoted on the square
 * inch.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class ImperialUnitSystem : IUnitSystem
    {
        public static readonly ImperialUnitSystem Instance = new ImperialUnitSystem();

        private readonly ScalarUnitSpace LengthUnitSpace;
        private readonly ScalarUnitSpace AreaUnitSpace;

        public readonly IUnit YardUnit;
        public readonly IUnit FeetUnit;
        public readonly IUnit InchUnit;
        public readonly IUnit LandMileUnit;
        public readonly IUnit SeaMileUnit;

        public readonly IUnit InchSquareUnit;

        private ImperialUnitSystem()
        {
            // The yard becomes the pivot of the length space. The other length units are given as
            // fractions of it, for example 1/3 for feet and 1760/1 for the land mile. Every unit
            // formats with two decimals.
            LengthUnitSpace = new ScalarUnitSpace(this, "yd", new DoubleFraction(0.9144), "0.00");
            YardUnit = LengthUnitSpace.PivotUnit;
            FeetUnit = new ScalarUnit(LengthUnitSpace, "ft", new DoubleFraction(1.0, 3.0), "0.00");
            InchUnit = new ScalarUnit(LengthUnitSpace, "inch", new DoubleFraction(1.0, 36.0), "0.00");
            LandMileUnit = new ScalarUnit(LengthUnitSpace, "mi", new DoubleFraction(1760.0, 1.0), "0.00");
            SeaMileUnit = new ScalarUnit(LengthUnitSpace, "NM", new DoubleFraction(2025.37, 1.0), "0.00");

            // Area gets its own space and pivot, kept apart from the length units above.
            AreaUnitSpace = new ScalarUnitSpace(this, "inch²", new DoubleFraction(0.00064516), "0.00");
            InchSquareUnit = AreaUnitSpace.PivotUnit;
        }
    }
}
