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

        public static PointXZD Min(PointXZD a, PointXZD b) => new PointXZD(Math.Min(a.X, b.X), Math.Min(a.Z, b.Z));

        public static PointXZD Max(PointXZD a, PointXZD b) => new PointXZD(Math.Max(a.X, b.X), Math.Max(a.Z, b.Z));

        public static PointXZD operator +(PointXZD left, PointXZD right) => new PointXZD(left.X + right.X, left.Z + right.Z);

        public static PointXZD operator -(PointXZD left, PointXZD right) => new PointXZD(left.X - right.X, left.Z - right.Z);

        public static PointXZD operator *(double factor, PointXZD p) => new PointXZD(factor * p.X, factor * p.Z);

        public static PointXZD operator *(PointXZD p, PointXZI factor) => new PointXZD(p.X * factor.X, p.Z * factor.Z);

        public static PointXZD operator /(PointXZD p, PointXZI divisor) => new PointXZD(p.X / divisor.X, p.Z / divisor.Z);

        public override string ToString() => "[" + X + ", " + Z + "]";
    }
}
