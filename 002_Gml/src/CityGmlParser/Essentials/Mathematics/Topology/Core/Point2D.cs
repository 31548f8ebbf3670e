/*
 * Double-precision 2D point or vector with component-wise min and max, addition, subtraction, and
 * scaling by a scalar.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    [Serializable]
    public struct Point2D
    {
        public double X;
        public double Y;

        /// <summary>
        /// Zero is (0, 0) and One is (1, 1).
        /// </summary>
        public static readonly Point2D Zero = new Point2D(0.0, 0.0);
        public static readonly Point2D One = new Point2D(1.0, 1.0);

        public Point2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Works per component, so the result can match neither input. For example, Min((1,5),
        /// (3,2)) is (1,2), which is the lower corner of their bounding box.
        /// </summary>
        public static Point2D Min(Point2D a, Point2D b)
        {
            return new Point2D(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
        }

        public static Point2D Max(Point2D a, Point2D b)
        {
            return new Point2D(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        public static Point2D operator +(Point2D left, Point2D right)
        {
            return new Point2D(left.X + right.X, left.Y + right.Y);
        }

        public static Point2D operator -(Point2D left, Point2D right)
        {
            return new Point2D(left.X - right.X, left.Y - right.Y);
        }

        /// <summary>
        /// Only scalar-on-the-left multiplication is defined; writing p * 2.0 does not compile.
        /// </summary>
        public static Point2D operator *(double factor, Point2D p)
        {
            return new Point2D(factor * p.X, factor * p.Y);
        }

        /// <summary>
        /// Dividing by 0 gives infinite or NaN components.
        /// </summary>
        public static Point2D operator /(Point2D p, double divisor)
        {
            return new Point2D(p.X / divisor, p.Y / divisor);
        }

        /// <summary>
        /// Concatenating doubles into a string uses the current culture. A culture with a decimal
        /// comma prints X = 1.5 as "[1,5, 2]".
        /// </summary>
        public override string ToString()
        {
            return "[" + X + ", " + Y + "]";
        }
    }
}
