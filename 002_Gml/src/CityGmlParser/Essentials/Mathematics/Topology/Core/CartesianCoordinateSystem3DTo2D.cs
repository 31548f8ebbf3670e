/*
 * Maps 3D points onto a 2D frame lying in a plane, and back again. The frame is given by an origin
 * and two axes, or built from an origin and a plane normal.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class CartesianCoordinateSystem3DTo2D
    {
        public readonly Point3D Origin;
        public readonly Point3D XAxis;
        public readonly Point3D YAxis;

        public CartesianCoordinateSystem3DTo2D(Point3D origin, Point3D xAxis, Point3D yAxis)
        {
            Origin = origin;
            XAxis = xAxis;
            YAxis = yAxis;
        }

        public CartesianCoordinateSystem3DTo2D(Point3D origin, Point3D normal)
        {
            this.Origin = origin;
            // Any perpendicular of the normal, normalized, becomes X, and X × normal becomes Y, so
            // the axes are orthonormal whenever the normal is nonzero.
            this.XAxis = normal.AnyPerpendicular.Normalized;
            this.YAxis = Point3D.CrossReturnNormalized(XAxis, normal);
        }

        /// <summary>
        /// The dot products give true coordinates only for orthonormal axes. The component along
        /// the normal is dropped, so ToUniversal returns the point projected onto the plane.
        /// </summary>
        public Point2D ToLocal(Point3D universalPoint)
        {
            var vectorFromOriginToPoint = universalPoint - Origin;
            return new Point2D(Point3D.Dot(vectorFromOriginToPoint, XAxis),
                               Point3D.Dot(vectorFromOriginToPoint, YAxis));
        }

        public Point3D ToUniversal(Point2D localPoint) => Origin + localPoint.X * XAxis + localPoint.Y * YAxis;
    }
}
