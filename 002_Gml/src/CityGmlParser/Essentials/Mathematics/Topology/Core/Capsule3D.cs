/*
 * Capsule made of the segment A to B swept by Radius. RayCast first intersects the ray with the
 * infinite cylinder around line AB, then checks whether the hit lies between the end points. If it
 * does not, the ray is tested against the end sphere on that side. The result is a ray parameter,
 * or null for a miss.
 */
using System;
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Capsule3D
    {
        public Point3D A;
        public Point3D B;
        public double Radius;

        public double DistanceOfAB => Point3D.Distance(A, B);

        public Capsule3D(Point3D a, Point3D b, double radius)
        {
            this.A = a;
            this.B = b;
            this.Radius = radius;
        }

        /// <summary>
        /// Returns the ray parameter t of the first hit ahead of the origin, measured in units of
        /// the direction vector.
        /// </summary>
        public double? RayCast(Ray3D ray)
        {
            var ab          = B - A;
            var rayToA      = ray.Origin - A;
            var abdotRayD   = ab.Dot(ray.RayDirection.Direction);
            var abdotRayToA = ab.Dot(rayToA);
            var abdotAB     = ab.Dot(ab);
            // These ratios give positions along AB as fractions of AB's length, where 0 is A and 1
            // is B.
            var tRayD       = abdotRayD / abdotAB;
            var tRayToA     = abdotRayToA / abdotAB;
            // Removing the component along AB leaves only the parts perpendicular to the axis, so
            // the cylinder test becomes a circle test in that plane.
            var perptRayD   = ray.RayDirection.Direction - ab * tRayD;
            var perptReyToA = rayToA - ab * tRayToA;
            // Quadratic in t for the perpendicular distance from the axis equalling Radius.
            var a = perptRayD.Dot(perptRayD);
            var b = 2.0 * perptRayD.Dot(perptReyToA);
            var c = perptReyToA.Dot(perptReyToA) - Radius * Radius;

            // When a is near zero, the ray runs parallel to the axis and can hit only the rounded
            // ends, so the two end spheres decide the result.
            if(a < MathTopology.EPSILON)
            {
                return MathTopology.Min(new Sphere3D { Center = A, Radius = Radius }.RayCast(ray), new Sphere3D { Center = B, Radius = Radius }.RayCast(ray));
            }
            else
            {
                // A negative discriminant means the ray never comes within Radius of the infinite
                // axis line, so no end sphere can be hit either.
                var discriminant = b * b - 4.0 * a * c;
                if (discriminant < 0.0) return null;

                var d = Math.Sqrt(discriminant);
                // Because a is positive, t1 is never greater than t2, so t1 is the entry hit and
                // t2 the exit hit.
                var t1 = (-b - d) / (2.0 * a);
                var t2 = (-b + d) / (2.0 * a);

                // t1 is positive only when the entry hit lies ahead of the origin. Otherwise the
                // origin is inside the infinite cylinder and only t2 can be ahead.
                if(t1 > 0.0)
                {
                    // This is the hit point's projection onto AB: tRayToA + t*tRayD. Values below
                    // 0 lie beyond A and values above 1 lie beyond B, where only the end sphere on
                    // that side can be the surface.
                    var finalT = t1 * tRayD + tRayToA;
                    if (finalT < 0.0) return new Sphere3D { Center = A, Radius = Radius }.RayCast(ray);
                    else if (finalT > 1.0) return new Sphere3D { Center = B, Radius = Radius }.RayCast(ray);
                    else return t1;
                }
                else if(t2 > 0.0)
                {
                    var finalT = t2 * tRayD + tRayToA;
                    if (finalT < 0.0) return new Sphere3D { Center = A, Radius = Radius }.RayCast(ray);
                    else if (finalT > 1.0) return new Sphere3D { Center = B, Radius = Radius }.RayCast(ray);
                    else return t2;
                }
                else
                {
                    // Both roots are at or behind the origin, so the ray points away from the
                    // cylinder.
                    return null;
                }
            }
        }
    }
}
