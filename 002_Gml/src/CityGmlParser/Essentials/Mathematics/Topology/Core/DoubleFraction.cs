/*
 * Fraction kept as a separate numerator and denominator, which are never reduced. The quotient is
 * only computed when Value is read.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct DoubleFraction
    {
        public double Numerator;
        public double Denominator;

        public DoubleFraction(double numerator, double denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public DoubleFraction(double numerator)
        {
            Numerator = numerator;
            Denominator = 1.0;
        }

        /// <summary>
        /// Uses IEEE division, so a zero denominator gives infinity or NaN rather than throwing.
        /// </summary>
        public double Value => Numerator / Denominator;

        public DoubleFraction Inverse() => new DoubleFraction(Denominator, Numerator);

        /// <summary>
        /// Multiplies numerators and denominators separately. For example, 2/3 times 3/4 gives
        /// 6/12, whose Value is 0.5.
        /// </summary>
        public static DoubleFraction operator *(DoubleFraction leftValue, DoubleFraction rightValue)
        {
            return new DoubleFraction(leftValue.Numerator * rightValue.Numerator, leftValue.Denominator * rightValue.Denominator);
        }
    }
}
