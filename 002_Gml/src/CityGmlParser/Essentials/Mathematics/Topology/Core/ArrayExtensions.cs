/*
 * Factory helpers that return new arrays of the given length filled with default values. A
 * negative length throws OverflowException.
 */
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        public static Vector2[] CreateVector2Array(int length)
        {
            return new Vector2[length];
        }

        public static Point2D[] CreatePoint2DArray(int length)
        {
            return new Point2D[length];
        }
    }
}
