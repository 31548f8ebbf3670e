/*
 * Double-precision 3D point and vector type. It is declared partial, and Point3DXZ.cs adds the XZ
 * conversion. It provides distances, dot and cross products, normalization, component-wise bounds
 * and arithmetic operators. DistanceToXZ, WithY and Box3D treat X and Z as the horizontal plane
 * and Y as height.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    [Serializable]
    public partial struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public static readonly Point3D Zero = new Point3D(0.0, 0.0, 0.0);
        /// <summary>
        /// Shared array of length zero, so nothing can be stored in it.
        /// </summary>
        public static readonly Point3D[] ZeroArray = new Point3D[0];

        public Point3D(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// Divides by the vector's length; the zero vector gives 0/0, so every component becomes
        /// NaN.
        /// </summary>
        public Point3D Normalized { get { return this / Math.Sqrt(Dot(this, this)); } }

        /// <summary>
        /// Both choices have a dot product of 0 with this vector. The |X| versus |Z| test avoids
        /// the one that would vanish. For (1,0,0), the second formula would give the zero vector,
        /// so (0,1,0) is returned. For (0,1,0), the result is (0,0,1). The result is not
        /// normalized.
        /// </summary>
        public Point3D AnyPerpendicular
        {
            get { return Math.Abs(X) > Math.Abs(Z) ? new Point3D(-Y, X, 0.0) : new Point3D(0.0, -Z, Y); }
        }

        public Point3D WithY(double y)
        {
            return new Point3D(X, y, Z);
        }

        /// <summary>
        /// Avoids the square root; enough for comparing distances, since ordering is preserved.
        /// </summary>
        public double SqrDistanceTo(Point3D p)
        {
            return Dot(this - p, this - p);
        }

        public double DistanceTo(Point3D p)
        {
            return Math.Sqrt(SqrDistanceTo(p));
        }

        /// <summary>
        /// Ignores Y. For example, (0,5,0) to (3,-2,4) gives 5.
        /// </summary>
        public double DistanceToXZ(Point3D p)
        {
            return Math.Sqrt((X - p.X) * (X - p.X) + (Z - p.Z) * (Z - p.Z));
        }

        public static double Distance(Point3D a, Point3D b)
        {
            return a.DistanceTo(b);
        }

        public double Dot(Point3D p)
        {
            return X * p.X + Y * p.Y + Z * p.Z;
        }

        public static double Dot(Point3D a, Point3D b)
        {
            return a.Dot(b);
        }

        /// <summary>
        /// Right-handed cross product, e.g. Cross((1,0,0), (0,1,0)) = (0,0,1). The order of the
        /// arguments flips the sign.
        /// </summary>
        public static Point3D Cross(Point3D a, Point3D b)
        {
            return new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Parallel or zero inputs give a zero cross product, which normalizes to NaN.
        /// </summary>
        public static Point3D CrossReturnNormalized(Point3D a, Point3D b)
        {
            return Cross(a, b).Normalized;
        }

        public static Point3D Min(Point3D a, Point3D b)
        {
            return new Point3D(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        }

        public static Point3D Max(Point3D a, Point3D b)
        {
            return new Point3D(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));
        }

        public static Point3D operator +(Point3D left, Point3D right)
        {
            return new Point3D(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Point3D operator -(Point3D left, Point3D right)
        {
            return new Point3D(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Point3D operator *(Point3D p, double factor)
        {
            return new Point3D(p.X * factor, p.Y * factor, p.Z * factor);
        }

        public static Point3D operator *(double factor, Point3D p)
        {
            return p * factor;
        }

        public static Point3D operator /(Point3D p, double divisor)
        {
            return new Point3D(p.X / divisor, p.Y / divisor, p.Z / divisor);
        }

        public override string ToString()
        {
            return "[" + X + ", " + Y + ", " + Z + "]";
        }
    }
}
