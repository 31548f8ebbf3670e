/*
 * Stores a plane as Ax + By + Cz + D = 0, with the normal's length computed once so the distance
 * methods can divide by Norm. A zero normal leaves Norm at 0, and those divisions then give
 * infinity or NaN.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct PlaneEquation3D : IPlane3D
    {
        public readonly double A, B, C, D;
        public readonly double NormSquare, Norm;

        public PlaneEquation3D(double a, double b, double c, double d)
        {
            A = a;
            B = b;
            C = c;
            D = d;

            NormSquare = A * A + B * B + C * C;
            Norm = Math.Sqrt(NormSquare);
        }

        public PlaneEquation3D(Point3D normal, Point3D point)
        {
            A = normal.X;
            B = normal.Y;
            C = normal.Z;
            // D makes the given point satisfy the equation; for example, normal (0,1,0) through
            // (0,5,0) gives D = -5.
            D = -Point3D.Dot(normal, point);

            NormSquare = A * A + B * B + C * C;
            Norm = Math.Sqrt(NormSquare);
        }

        /// <summary>
        /// The result is positive on the side the normal points to.
        /// </summary>
        public double SignedDistanceTo(Point3D p)
        {
            return (A * p.X + B * p.Y + C * p.Z + D) / Norm;
        }

        public double AbsoluteDistanceTo(Point3D p)
        {
            return Math.Abs(A * p.X + B * p.Y + C * p.Z + D) / Norm;
        }

        /// <summary>
        /// Solves for the t at which pointOnLine + t·lineDirection satisfies the equation; a
        /// direction parallel to the plane gives null.
        /// </summary>
        public Nullable<Point3D> LineIntersection(Point3D pointOnLine, Point3D lineDirection)
        {
            var denominator = A * lineDirection.X + B * lineDirection.Y + C * lineDirection.Z;
            if (Math.Abs(denominator) > Double.Epsilon)
            {
                var distance = -(A * pointOnLine.X + B * pointOnLine.Y + C * pointOnLine.Z + D) / denominator;
                return pointOnLine + distance * lineDirection;
            }
            return null;
        }

        Point3D IPlane3D.AnyPoint()
        {
            var point = Point3D.Zero;
            var absA = Math.Abs(A);
            var absB = Math.Abs(B);
            var absC = Math.Abs(C);

            // Only the coordinate with the largest coefficient is set, so the division uses the
            // largest available divisor; for example, A=0, B=2, C=1, D=-4 gives (0,2,0). Ties fall
            // through to Y or Z.
            if (absA > absB)
            {
                if (absA > absC)
                    point.X = -D / A;
                else
                    point.Z = -D / C;
            }
            else if (absB > absC)
                point.Y = -D / B;
            else
                point.Z = -D / C;

            return point;
        }

        Point3D IPlane3D.Normal()
        {
            return new Point3D(A, B, C);
        }
    }
}
