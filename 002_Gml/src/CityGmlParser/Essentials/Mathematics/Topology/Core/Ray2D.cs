/*
 * Ray with an origin and a direction scaled to unit length on construction. A zero direction
 * divides by 0 and gives NaN components.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Ray2D
    {
        public Point2D Origin;
        public RayDirection2D RayDirection;

        public Ray2D(Point2D origin, Point2D direction)
        {
            Origin = origin;
            RayDirection = new RayDirection2D { Direction = direction / Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y) };
        }
    }
}
