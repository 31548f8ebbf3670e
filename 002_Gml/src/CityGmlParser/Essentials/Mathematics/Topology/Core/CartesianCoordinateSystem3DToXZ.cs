/*
 * Same 3D to local mapping as the 2D version, but the local result is a PointXZD. The axes are
 * stored exactly as given and are not normalized, so ToLocal undoes ToUniversal only when XAxis
 * and ZAxis are orthonormal.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class CartesianCoordinateSystem3DToXZ
    {
        public readonly Point3D Origin;
        public readonly Point3D XAxis;
        public readonly Point3D ZAxis;

        public CartesianCoordinateSystem3DToXZ(Point3D origin, Point3D xAxis, Point3D zAxis)
        {
            Origin = origin;
            XAxis = xAxis;
            ZAxis = zAxis;
        }

        public PointXZD ToLocal(Point3D universalPoint)
        {
            var vectorFromOriginToPoint = universalPoint - Origin;
            return new PointXZD(Point3D.Dot(vectorFromOriginToPoint, XAxis),
                                Point3D.Dot(vectorFromOriginToPoint, ZAxis));
        }

        public Point3D ToUniversal(PointXZD localPoint) => Origin + localPoint.X * XAxis + localPoint.Z * ZAxis;
    }
}
