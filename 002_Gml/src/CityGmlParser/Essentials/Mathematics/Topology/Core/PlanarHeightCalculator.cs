/*
 * Gives a plane's y at a given x and z by solving Ax + By + Cz + D = 0 for y. When B is near zero
 * the plane is vertical, and the method returns null.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class PlanarHeightCalculator : IHeightCalculator
    {
        public readonly PlaneEquation3D Plane;

        public PlanarHeightCalculator(Point3D normal, Point3D point)
        {
            Plane = new PlaneEquation3D(normal, point);
        }
        public double? Calculate(PointXZD p)
        {
            if (Math.Abs(Plane.B) > Double.Epsilon)
                return (-Plane.A * p.X - Plane.C * p.Z - Plane.D) / Plane.B;
            return null;
        }
    }
}
