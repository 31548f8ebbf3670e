/*
 * Axis-aligned 3D box with size and centre, plus XZ-plane distance and containment tests that
 * ignore Y.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Box3D
    {
        public Point3D Min;
        public Point3D Max;

        public Point3D Size { get { return Max - Min; } }
        public Point3D Center { get { return 0.5 * (Min + Max); } }

        public Box3D(Point3D min, Point3D max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Each axis adds its gap outside [Min, Max], and a point inside the range adds 0. For
        /// example, X range 0..10 with p.X = 13 gives dx = 3; with dz = 4 the result is 25.
        /// </summary>
        public double ClosestSqrDistanceXZ(Point3D p)
        {
            var dx = Math.Max(0.0, Math.Max(Min.X - p.X, p.X - Max.X));
            var dz = Math.Max(0.0, Math.Max(Min.Z - p.Z, p.Z - Max.Z));
            return dx * dx + dz * dz;
        }

        /// <summary>
        /// The bounds are inclusive, so a point lying exactly on an edge counts as inside.
        /// </summary>
        public bool ContainsXZ(Point3D p)
        {
            return Min.X <= p.X && Max.X >= p.X && Min.Z <= p.Z && Max.Z >= p.Z;
        }
    }
}
