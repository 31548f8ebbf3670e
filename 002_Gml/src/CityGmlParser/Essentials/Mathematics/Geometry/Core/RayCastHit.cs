/*
 * Records the result of a ray cast in 2D or 3D: the point hit, the distance along the ray, the
 * object and triangle index hit, and in 3D the surface normal. Each struct has constructors that
 * derive the hit point from a ray and a distance, and one that takes the point as given. The 3D
 * hit also offers its point projected onto the XZ plane.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Mathematics.Geometry.Core
{
    /// <summary>
    /// Ray cast hit structure
    /// </summary>
    public struct RayCastHit2D
    {
        public readonly Point2D CollisionPoint;
        public readonly double Distance;
        public readonly object CollisionObject;
        public readonly int TriangleIndex;

        public RayCastHit2D(object collisionObject, Ray2D ray, double distance, int triangleIndex)
        {
            CollisionObject = collisionObject;
            Distance = distance;
            // The hit point is origin plus distance times direction; for example, origin (1,2),
            // direction (1,0) and distance 3 give (4,2). Distance equals true length only when the
            // direction has length one.
            CollisionPoint = ray.Origin + Distance * ray.RayDirection.Direction;
            TriangleIndex = triangleIndex;
        }

        /// <summary>
        /// The point and the distance are stored as given and are not checked against each other.
        /// </summary>
        public RayCastHit2D(object collisionObject, Point2D collisionPoint, double distance, int triangleIndex)
        {
            CollisionObject = collisionObject;
            TriangleIndex = triangleIndex;
            CollisionPoint = collisionPoint;
            Distance = distance;
        }
    }

    /// <summary>
    /// Ray cast hit structure
    /// </summary>
    public struct RayCastHit3D
    {
        public readonly Point3D CollisionPoint;
        public readonly Point3D Normal;
        public readonly double Distance;
        public readonly object CollisionObject;
        public readonly int TriangleIndex;

        /// <summary>
        /// Both projections drop Y and keep X and Z.
        /// </summary>
        public Point2D CollisionPointXZ => new Point2D(CollisionPoint.X, CollisionPoint.Z);
        public PointXZD CollisionPointXZD => new PointXZD(CollisionPoint.X, CollisionPoint.Z);

        public RayCastHit3D(object collisionObject, Ray3D ray, double distance, Point3D normal, int triangleIndex)
        {
            CollisionObject = collisionObject;
            Distance = distance;
            CollisionPoint = ray.Origin + Distance * ray.RayDirection.Direction;
            TriangleIndex = triangleIndex;
            Normal = normal;
        }

        /// <summary>
        /// Same as the ray constructor, but takes the origin and direction separately.
        /// </summary>
        public RayCastHit3D(object collisionObject, Point3D rayOrigin, RayDirection3D rayDirection, double distance, Point3D normal, int triangleIndex)
        {
            CollisionObject = collisionObject;
            Distance = distance;
            CollisionPoint = rayOrigin + Distance * rayDirection.Direction;
            TriangleIndex = triangleIndex;
            Normal = normal;
        }

        public RayCastHit3D(object collisionObject, Point3D collisionPoint, double distance, Point3D normal, int triangleIndex)
        {
            CollisionObject = collisionObject;
            TriangleIndex = triangleIndex;
            CollisionPoint = collisionPoint;
            Distance = distance;
            Normal = normal;
        }
    }
}
