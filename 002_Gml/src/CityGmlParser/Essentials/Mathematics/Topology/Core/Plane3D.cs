/*
 * Stores a plane as a point and a normal, which the interface methods return directly.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Plane3D : IPlane3D
    {
        public Point3D Normal;
        public Point3D Point;

        public Plane3D(Point3D normal, Point3D point)
        {
            Normal = normal;
            Point = point;
        }

        public override string ToString()
        {
            return "[" + Point + "][" + Normal + "]";
        }

        /// <summary>
        /// Returns the t at which origin + t·direction lies on the plane; for example, a plane
        /// through (0,5,0) with normal (0,1,0) and a ray from the origin along (0,1,0) give t = 5.
        /// A negative t is still returned, and a parallel ray gives null.
        /// </summary>
        public Nullable<double> RayCast(Ray3D ray)
        {
            double denominator = Point3D.Dot(ray.RayDirection.Direction, Normal);
            if (Math.Abs(denominator) > Double.Epsilon)
                return Point3D.Dot(Point - ray.Origin, Normal) / denominator;
            return null;
        }

        public PlaneEquation3D ToPlaneEquation3D()
        {
            return new PlaneEquation3D(Normal, Point);
        }

        Point3D IPlane3D.AnyPoint()
        {
            return Point;
        }
        Point3D IPlane3D.Normal()
        {
            return Normal;
        }
    }
}
