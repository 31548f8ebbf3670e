/*
 * Integer axis-aligned rectangle stored as two corner points, Min and Max, with bounds inclusive
 * on both ends. Containment and overlap tests check each axis separately, so a point on an edge
 * counts as inside, and boxes that share only an edge count as overlapping. The corners are never
 * reordered, so the tests assume Min does not exceed Max on either axis.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Box2I
    {
        public Point2I Min;
        public Point2I Max;

        public Point2I Size { get { return Max - Min; } }
        public int SizeX { get { return Max.X - Min.X; } }
        public int SizeY { get { return Max.Y - Min.Y; } }

        public Box2I(Point2I min, Point2I max)
        {
            Min = min;
            Max = max;
        }

        public Box2I(int minX, int minY, int maxX, int maxY)
        {
            Min = new Point2I(minX, minY);
            Max = new Point2I(maxX, maxY);
        }

        public Point2I SouthWest
        {
            get { return Min; }
        }

        public Point2I NorthEast
        {
            get { return Max; }
        }

        public Point2I SouthEast
        {
            get { return new Point2I(Max.X, Min.Y); }
        }

        public Point2I NorthWest
        {
            get { return new Point2I(Min.X, Max.Y); }
        }

        /// <summary>
        /// Tests against a box anchored at the origin: with max (3,2), point (3,0) passes and
        /// (-1,0) fails.
        /// </summary>
        public static bool ContainsNonNegative(int pX, int pY, Point2I max)
        {
            return (0 <= pX && 0 <= pY && max.X >= pX && max.Y >= pY);
        }

        public bool Contains(Point2I p)
        {
            return (
                Min.X <= p.X && Min.Y <= p.Y &&
                Max.X >= p.X && Max.Y >= p.Y);
        }

        public bool Contains(int x, int y)
        {
            return (
                Min.X <= x && Min.Y <= y &&
                Max.X >= x && Max.Y >= y);
        }

        /// <summary>
        /// Closed-interval overlap on both axes; (0,0)-(2,2) and (2,0)-(4,2) intersect because they
        /// share x = 2.
        /// </summary>
        public bool Intersects(Box2I b)
        {
            return (
                b.Min.X <= Max.X &&
                b.Max.X >= Min.X &&

                b.Min.Y <= Max.Y &&
                b.Max.Y >= Min.Y);
        }

        public static bool Intersects(Point2I min1, Point2I max1, Point2I min2, Point2I max2)
        {
            return (
                min2.X <= max1.X &&
                max2.X >= min1.X &&

                min2.Y <= max1.Y &&
                max2.Y >= min1.Y);
        }

        /// <summary>
        /// Takes the larger minimum and the smaller maximum: (0,0)-(4,4) with (2,1)-(6,3) gives
        /// (2,1)-(4,3). For disjoint boxes, Min ends up beyond Max on some axis.
        /// </summary>
        public static Box2I Intersect(Box2I b1, Box2I b2)
        {
            return new Box2I(Point2I.Max(b1.Min, b2.Min), Point2I.Min(b1.Max, b2.Max));
        }

        /// <summary>
        /// Minima go through DivisibleGreaterOrEqual and maxima through DivisibleLessOrEqual, each
        /// using d's component for that axis.
        /// </summary>
        public static Box2I ShrinkToDivisibleBy(Box2I b, Point2I d)
        {
            return new Box2I(
                MathTopology.DivisibleGreaterOrEqual(b.Min.X, d.X),
                MathTopology.DivisibleGreaterOrEqual(b.Min.Y, d.Y),
                MathTopology.DivisibleLessOrEqual(b.Max.X, d.X),
                MathTopology.DivisibleLessOrEqual(b.Max.Y, d.Y));
        }
    }
}
