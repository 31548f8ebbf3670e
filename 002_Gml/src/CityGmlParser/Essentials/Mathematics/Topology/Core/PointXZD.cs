/*
 * A double-precision point or vector in the horizontal XZ plane. It provides arithmetic,
 * componentwise min and max, quarter turns and bisectors that follow a turning sense, and it can
 * become a 3D point once a Y value is supplied.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Point (or vector) in the horizontal XZ plane.
    /// </summary>
    public struct PointXZD
    {
        public double X;
        public double Z;

        public static readonly PointXZD Zero = new PointXZD(0.0, 0.0);
        public static readonly PointXZD One = new PointXZD(1.0, 1.0);
        public static readonly PointXZD MinDouble = new PointXZD(double.MinValue, double.MinValue);
        public static readonly PointXZD MaxDouble = new PointXZD(double.MaxValue, double.MaxValue);

        public PointXZD(double x, double z)
        {
            X = x;
            Z = z;
        }

        public Point3D CastToPoint3DWithY(double y) => new Point3D(X, y, Z);

        /// <summary>
        /// A zero vector gives NaN components, because 1 / 0 is infinity and infinity times 0 is
        /// NaN.
        /// </summary>
        public PointXZD Normalized => (1.0 / Math.Sqrt(X * X + Z * Z)) * this;

        /// <summary>
        /// This vector turned by a quarter turn (X east, Z north: clockwise turns (1, 0) into (0, -1)).
        /// </summary>
        public PointXZD RotatedPiOverTwoRadians(CurveOrientation orientation) =>
            orientation == CurveOrientation.ClockWise ? new PointXZD(Z, -X) : new PointXZD(-Z, X);

        /// <summary>
        /// Unit vector halving the angle swept from <paramref name="from"/> to <paramref name="to"/> in the given turning sense.
        /// </summary>
        public static PointXZD NormalizedBisectorOf(PointXZD from, PointXZD to, CurveOrientation orientation)
        {
            // Atan2 of the cross and dot products gives the signed angle from `from` to `to` in
            // (-π, π]. The angle is positive when `to` lies counterclockwise of `from`.
            double angle = Math.Atan2(from.X * to.Z - from.Z * to.X, from.X * to.X + from.Z * to.Z);
            // These branches move the angle into the requested sense: (0, 2π] for counterclockwise
            // and [-2π, 0) for clockwise. For example, with from (1, 0) and to (0, 1),
            // counterclockwise keeps π/2 and gives about (0.707, 0.707). Clockwise turns it into
            // -3π/2 and gives about (-0.707, -0.707). Equal directions sweep a full turn, so the
            // result is -from.
            if (orientation == CurveOrientation.CounterClockWise && angle <= 0.0)
                angle += MathTopology.TWO_PI;
            else if (orientation == CurveOrientation.ClockWise && angle >= 0.0)
                angle -= MathTopology.TWO_PI;
            // `from` is rotated by half the swept angle and the result is normalized, so neither
            // input has to be a unit vector.
            double cos = Math.Cos(angle / 2.0), sin = Math.Sin(angle / 2.0);
            return new PointXZD(from.X * cos - from.Z * sin, from.X * sin + from.Z * cos).Normalized;
        }

        /// <summary>
        /// Min and Max work per component, so the result can differ from both inputs: Min((1, 5),
        /// (3, 2)) = (1, 2).
        /// </summary>
        public static PointXZD Min(PointXZD a, PointXZD b) => new PointXZD(Math.Min(a.X, b.X), Math.Min(a.Z, b.Z));

        public static PointXZD Max(PointXZD a, PointXZD b) => new PointXZD(Math.Max(a.X, b.X), Math.Max(a.Z, b.Z));

        public static PointXZD operator +(PointXZD left, PointXZD right) => new PointXZD(left.X + right.X, left.Z + right.Z);

        public static PointXZD operator -(PointXZD left, PointXZD right) => new PointXZD(left.X - right.X, left.Z - right.Z);

        public static PointXZD operator *(double factor, PointXZD p) => new PointXZD(factor * p.X, factor * p.Z);

        public static PointXZD operator *(PointXZD p, PointXZI factor) => new PointXZD(p.X * factor.X, p.Z * factor.Z);

        public static PointXZD operator /(PointXZD p, PointXZI divisor) => new PointXZD(p.X / divisor.X, p.Z / divisor.Z);

        /// <summary>
        /// Concatenation formats the doubles with the current culture, so a culture with a decimal
        /// comma prints [1,5, 2].
        /// </summary>
        public override string ToString() => "[" + X + ", " + Z + "]";
    }
}
