/*
 * Integer axis-aligned rectangle in the X/Z grid with inclusive bounds, used for containment,
 * overlap and intersection of cell ranges. The static helpers take raw corners or coordinates so
 * callers need not build a box first.
 */
using System.Runtime.CompilerServices;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct BoxXZI
    {
        public PointXZI Min;
        public PointXZI Max;

        public PointXZI Size => Max - Min;
        public int SizeX => Max.X - Min.X;
        public int SizeZ => Max.Z - Min.Z;

        public BoxXZI(PointXZI min, PointXZI max)
        {
            Min = min;
            Max = max;
        }
        public BoxXZI(int minX, int minZ, int maxX, int maxZ)
        {
            Min = new PointXZI(minX, minZ);
            Max = new PointXZI(maxX, maxZ);
        }

        /// <summary>
        /// Tests against the box from the origin to max inclusive. For example, max (3,3) accepts
        /// (0,3) but rejects (-1,0).
        /// </summary>
        public static bool ContainsNonNegative(int pX, int pZ, PointXZI max) => 0 <= pX && 0 <= pZ &&
                                                                                max.X >= pX && max.Z >= pZ;

        public bool Contains(PointXZI p) => (Min.X <= p.X && Min.Z <= p.Z &&
                                             Max.X >= p.X && Max.Z >= p.Z);
        public bool Contains(int x, int z) => (Min.X <= x && Min.Z <= z &&
                                               Max.X >= x && Max.Z >= z);

        public bool Intersects(BoxXZI b) => ((b.Min.X <= Max.X && b.Max.X >= Min.X) &&
                                             (b.Min.Z <= Max.Z && b.Max.Z >= Min.Z));

        public static bool Intersects(PointXZI min1, PointXZI max1, PointXZI min2, PointXZI max2) => (min2.X <= max1.X && max2.X >= min1.X) &&
                                                                                                      (min2.Z <= max1.Z && max2.Z >= min1.Z);

        /// <summary>
        /// Takes the larger minimum and the smaller maximum on each axis. When the boxes do not
        /// overlap, the result has Min greater than Max on that axis, so check Intersects first if
        /// an empty result matters.
        /// </summary>
        public static BoxXZI Intersect(BoxXZI b1, BoxXZI b2)
        {
            return new BoxXZI(PointXZI.Max(b1.Min, b2.Min), PointXZI.Min(b1.Max, b2.Max));
        }

        /// <summary>
        /// The minimum goes through DivisibleGreaterOrEqual and the maximum through
        /// DivisibleLessOrEqual, separately for each axis using the matching component of d.
        /// </summary>
        public static BoxXZI ShrinkToDivisibleBy(BoxXZI b, PointXZI d)
        {
            return new BoxXZI(MathTopology.DivisibleGreaterOrEqual(b.Min.X, d.X), MathTopology.DivisibleGreaterOrEqual(b.Min.Z, d.Z),
                              MathTopology.DivisibleLessOrEqual(b.Max.X, d.X), MathTopology.DivisibleLessOrEqual(b.Max.Z, d.Z));
        }
    }
}
