/*
 * Integer XZ point with component-wise min, max, addition and subtraction; it wraps on overflow
 * when unchecked.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Integer point (grid index) in the horizontal XZ plane.
    /// </summary>
    public struct PointXZI
    {
        public int X;
        public int Z;

        /// <summary>
        /// One is (1,1); for example, (3,4) + One = (4,5).
        /// </summary>
        public static readonly PointXZI One = new PointXZI(1, 1);

        public PointXZI(int x, int z)
        {
            X = x;
            Z = z;
        }

        /// <summary>
        /// Works per component, so Min((1,7), (4,2)) is (1,2), which can match neither input.
        /// </summary>
        public static PointXZI Min(PointXZI a, PointXZI b) => new PointXZI(Math.Min(a.X, b.X), Math.Min(a.Z, b.Z));

        public static PointXZI Max(PointXZI a, PointXZI b) => new PointXZI(Math.Max(a.X, b.X), Math.Max(a.Z, b.Z));

        public static PointXZI operator +(PointXZI left, PointXZI right) => new PointXZI(left.X + right.X, left.Z + right.Z);

        public static PointXZI operator -(PointXZI left, PointXZI right) => new PointXZI(left.X - right.X, left.Z - right.Z);
    }
}
