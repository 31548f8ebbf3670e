/*
 * Groups the units of one quantity around a pivot unit created in the constructor with factor 1.
 * It converts pivot values to the SI pivot by multiplying by siFactor, and back by multiplying by
 * its inverse. An optional normalizer maps pivot values to a canonical form; the four-argument
 * constructor passes an identity function.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// The units of one quantity (length, area, ...) of a unit system, converted through the space's pivot unit.
    /// </summary>
    public sealed class ScalarUnitSpace
    {
        public readonly IUnitSystem UnitSystem;
        public readonly IUnit PivotUnit;
        private readonly DoubleFraction siFactor;
        private readonly Func<DoubleFraction, DoubleFraction> normalizer;

        public ScalarUnitSpace(IUnitSystem unitSystem, string pivotSymbol, DoubleFraction siFactor, string format)
            : this(unitSystem, pivotSymbol, siFactor, value => value, format)
        {
        }

        public ScalarUnitSpace(IUnitSystem unitSystem, string pivotSymbol, DoubleFraction siFactor, Func<DoubleFraction, DoubleFraction> normalizer, string format)
        {
            UnitSystem = unitSystem;
            this.siFactor = siFactor;
            this.normalizer = normalizer;
            // The pivot unit gets this space and factor 1, so its own conversions leave values
            // unchanged.
            PivotUnit = new ScalarUnit(this, pivotSymbol, new DoubleFraction(1d), format);
        }

        public DoubleFraction Normalize(DoubleFraction pivotValue) => normalizer(pivotValue);

        public DoubleFraction ConvertToSISystemSpacePivotValue(DoubleFraction value) => value * siFactor;

        /// <summary>
        /// For example, with siFactor 1000, 2500 in SI units converts to 2.5 in this space's pivot
        /// unit.
        /// </summary>
        public DoubleFraction ConvertFromSISystemSpacePivotValue(DoubleFraction value) => value * siFactor.Inverse();
    }
}
