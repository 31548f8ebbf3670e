/*
 * Integer 2D point with component-wise min, max and subtraction. In an unchecked context,
 * subtraction wraps on overflow.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Point2I
    {
        public int X;
        public int Y;

        public Point2I(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static Point2I Min(Point2I a, Point2I b) => new Point2I(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));

        public static Point2I Max(Point2I a, Point2I b) => new Point2I(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));

        public static Point2I operator -(Point2I left, Point2I right) => new Point2I(left.X - right.X, left.Y - right.Y);
    }
}
