/*
 * Normalizes the direction once and caches the sign of each component of the result. For example,
 * (0,-3,4) becomes (0,-0.6,0.8) with signs 0, -1, 1. A zero vector normalizes to NaN, and
 * Math.Sign throws ArithmeticException on NaN.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Normalized ray direction with the signs (-1, 0, 1) of its components.
    /// </summary>
    public struct RayDirection3D
    {
        public readonly Point3D Direction;
        public readonly int DirectionMathSignX;
        public readonly int DirectionMathSignY;
        public readonly int DirectionMathSignZ;

        public RayDirection3D(Point3D direction)
        {
            Direction = direction.Normalized;
            DirectionMathSignX = Math.Sign(Direction.X);
            DirectionMathSignY = Math.Sign(Direction.Y);
            DirectionMathSignZ = Math.Sign(Direction.Z);
        }
    }
}
