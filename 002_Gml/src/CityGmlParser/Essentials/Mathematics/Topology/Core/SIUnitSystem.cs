/*
 * Defines one shared set of units in separate spaces for length, area, volume, angle, time and
 * currency. Each space is created with a pivot unit of factor 1, and every other unit in it states
 * its size as a fraction of that pivot. Each space is built before the units that take it. Every
 * unit here uses the format string "0.00", which prints two fixed decimals.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class SIUnitSystem : IUnitSystem
    {
        #region Singleton Reference
        /// <summary>
        /// The constructor is private, so callers share this static instance.
        /// </summary>
        public static readonly SIUnitSystem Instance = new SIUnitSystem();
        #endregion

        #region Unit Spaces
        private readonly ScalarUnitSpace AngleUnitSpace;
        private readonly ScalarUnitSpace LengthUnitSpace;
        private readonly ScalarUnitSpace AreaUnitSpace;
        private readonly ScalarUnitSpace VolumeUnitSpace;
        private readonly ScalarUnitSpace TimeUnitSpace;

        private readonly ScalarUnitSpace CurrencyUnitSpace;
        #endregion

        public readonly IUnit MillimeterUnit;
        public readonly IUnit CentimeterUnit;
        public readonly IUnit MeterUnit;
        public readonly IUnit KilometerUnit;

        public readonly IUnit MeterSquareUnit;
        public readonly IUnit AreUnit;
        public readonly IUnit DecareUnit;
        public readonly IUnit HectareUnit;
        public readonly IUnit KilometerSquareUnit;

        public readonly IUnit MeterCubeUnit;
        public readonly IUnit KilometerCubeUnit;

        public readonly IUnit RadianUnit;
        public readonly IUnit DegreeUnit;
        public readonly IUnit GradUnit;
        public readonly IUnit MilyemUnit;
        public readonly IUnit SlopeUnit;
        public readonly IUnit SlopePercentUnit;

        public readonly IUnit MilliSecondUnit;
        public readonly IUnit SecondUnit;
        public readonly IUnit MinuteUnit;
        public readonly IUnit HourUnit;

        public readonly IUnit TurkishLira;
        public readonly IUnit UsDollar;

        private SIUnitSystem()
        {
            #region Length
            LengthUnitSpace = new ScalarUnitSpace(this, "m", new DoubleFraction(1d), "0.00");
            // Factors are in meters: one millimeter is 0.001 m and one kilometer is 1000 m.
            MillimeterUnit = new ScalarUnit(LengthUnitSpace, "mm", new DoubleFraction(0.001), "0.00");
            CentimeterUnit = new ScalarUnit(LengthUnitSpace, "cm", new DoubleFraction(0.01), "0.00");
            MeterUnit = LengthUnitSpace.PivotUnit;
            KilometerUnit = new ScalarUnit(LengthUnitSpace, "km", new DoubleFraction(1000d), "0.00");
            #endregion

            #region Area
            AreaUnitSpace = new ScalarUnitSpace(this, "m²", new DoubleFraction(1d), "0.00");
            MeterSquareUnit = AreaUnitSpace.PivotUnit;
            // Factors are in square meters: an are is 100, a decare 1000, a hectare 10000 and a
            // square kilometer 1e6.
            AreUnit = new ScalarUnit(AreaUnitSpace, "a", new DoubleFraction(100d), "0.00");
            DecareUnit = new ScalarUnit(AreaUnitSpace, "daa", new DoubleFraction(1000d), "0.00");
            HectareUnit = new ScalarUnit(AreaUnitSpace, "ha", new DoubleFraction(10000d), "0.00");
            KilometerSquareUnit = new ScalarUnit(AreaUnitSpace, "km²", new DoubleFraction(1000000d), "0.00");
            #endregion

            #region Volume
            VolumeUnitSpace = new ScalarUnitSpace(this, "m³", new DoubleFraction(1d), "0.00");
            MeterCubeUnit = VolumeUnitSpace.PivotUnit;
            KilometerCubeUnit = new ScalarUnit(VolumeUnitSpace, "km³", new DoubleFraction(1000000000d), "0.00");
            #endregion

            #region Angle
            // The angle space and its cyclic units each take their own normalizing function from
            // MathTopology, matched to their unit.
            AngleUnitSpace = new ScalarUnitSpace(this, "rad", new DoubleFraction(1d), MathTopology.NormalizeAngleInRadians, "0.00");
            RadianUnit = AngleUnitSpace.PivotUnit;
            // Factors are in radians, given as numerator and denominator: a degree is π/180, a
            // grad π/200 and a mil π/3200, so 6400 mils make a full turn.
            DegreeUnit = new ScalarCyclicUnit(AngleUnitSpace, "°", new DoubleFraction(Math.PI, 180d), MathTopology.NormalizeAngleInDegrees, "0.00");
            GradUnit = new ScalarCyclicUnit(AngleUnitSpace, "ᵍ", new DoubleFraction(Math.PI, 200d), MathTopology.NormalizeAngleInGrad, "0.00");
            MilyemUnit = new ScalarCyclicUnit(AngleUnitSpace, "mil", new DoubleFraction(Math.PI, 3200d), MathTopology.NormalizeAngleInMilyem, "0.00");
            SlopeUnit = new SlopeUnit(AngleUnitSpace, "0.00");
            SlopePercentUnit = new SlopePercentUnit(AngleUnitSpace, "0.00");
            #endregion

            #region Time
            // Time uses the hour as its pivot, so smaller units are fractions of it: a second is
            // 1/3600 h and a millisecond is 1/3600000 h.
            TimeUnitSpace = new ScalarUnitSpace(this, "h", new DoubleFraction(1d), "0.00");
            HourUnit = TimeUnitSpace.PivotUnit;
            MilliSecondUnit = new ScalarUnit(TimeUnitSpace, "ms", new DoubleFraction(1d, 3600000d), "0.00");
            SecondUnit = new ScalarUnit(TimeUnitSpace, "s", new DoubleFraction(1d, 3600d), "0.00");
            MinuteUnit = new ScalarUnit(TimeUnitSpace, "m", new DoubleFraction(1d, 60d), "0.00");
            #endregion

            #region Currency
            // Each currency gets its own space with itself as pivot, so both have factor 1 and no
            // rate between them is set here.
            CurrencyUnitSpace = new ScalarUnitSpace(this, "TL", new DoubleFraction(1d), "0.00");
            TurkishLira = CurrencyUnitSpace.PivotUnit;
            CurrencyUnitSpace = new ScalarUnitSpace(this, "$", new DoubleFraction(1d), "0.00");
            UsDollar = CurrencyUnitSpace.PivotUnit;
            #endregion
        }
    }
}
