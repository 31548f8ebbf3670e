using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Slope of an angle (rise over run, tan of the angle) in an angle space whose pivot is the radian.
    /// </summary>
    public class SlopeUnit : IUnit
    {
        private readonly double scale;

        public SlopeUnit(ScalarUnitSpace space, string format) : this(space, "", 1d, format)
        {
        }

        protected SlopeUnit(ScalarUnitSpace space, string symbol, double scale, string format)
        {
            Space = space;
            Symbol = symbol;
            this.scale = scale;
            Format = format;
        }

        public ScalarUnitSpace Space { get; }
        public string Symbol { get; }
        public string Format { get; }

        public DoubleFraction ConvertToSpacePivotValue(DoubleFraction value) => new DoubleFraction(Math.Atan(value.Value / scale));

        public DoubleFraction ConvertFromSpacePivotValue(DoubleFraction value) => new DoubleFraction(Math.Tan(value.Value) * scale);

        public DoubleFraction Normalize(DoubleFraction value) => value;
    }
}
