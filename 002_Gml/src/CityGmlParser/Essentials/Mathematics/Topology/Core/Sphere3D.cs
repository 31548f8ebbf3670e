using CityGmlParser.Essentials.Mathematics.Geometry.Core;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Plain value type with public fields. Nothing here checks that Radius is non-negative.
    /// </summary>
    public struct Sphere3D
    {
        public Point3D Center;
        public double Radius;

        /// <summary>
        /// Distance along the ray to the nearest hit in front of its origin, or null.
        /// </summary>
        public double? RayCast(Ray3D ray) => MathGeometry.SphereIntersectionDistance(ray.Origin, ray.RayDirection.Direction, Center, Radius);
    }
}
