using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Essentials.Mathematics.Geometry.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    /// <summary>
    /// 3D coordinate
    /// </summary>
    public struct Coordinate3D
    {
        /// <summary>
        /// Point
        /// </summary>
        public Point3D Point;

        /// <summary>
        /// Coordinate system
        /// </summary>
        public CoordinateSystemAbstract CoordinateSystem;

        // Constructors

        public Coordinate3D(CoordinateSystemAbstract coordinateSystem)
        {
            // Puts the point at the origin of the given system.
            Point = Point3D.Zero;
            CoordinateSystem = coordinateSystem;
        }

        public Coordinate3D(Point3D point, CoordinateSystemAbstract coordinateSystem)
        {
            Point = point;
            CoordinateSystem = coordinateSystem;
        }

        public Coordinate3D(double x, double y, double z, CoordinateSystemAbstract coordinateSystem)
        {
            Point = new Point3D(x, y, z);
            CoordinateSystem = coordinateSystem;
        }

        // Methods

        public override string ToString()
        {
            return Point.ToString();
        }

        /// <summary>
        /// Converts the coordinate to local space using the given coordinate.
        /// </summary>
        public Point3D ToLocalSpace(Coordinate3D p)
        {
            // Converts p into this coordinate's system, then takes this point as origin. With this
            // at (100, 0, 200) and p converting to (110, 5, 190), the result is (10, 5, -10).
            return p.CoordinateSystem.ConvertTo(p.Point, CoordinateSystem) - Point;
        }

        /// <summary>
        /// Converts the coordinate's coordinate system space
        /// </summary>
        public Coordinate3D ToCoordinateSystemSpace(Coordinate3D p)
        {
            // Only the system changes; unlike ToLocalSpace, this point is not subtracted.
            return new Coordinate3D(p.CoordinateSystem.ConvertTo(p.Point, CoordinateSystem), CoordinateSystem);
        }

        /// <summary>
        /// Converts the coordinate's coordinate system space
        /// </summary>
        public Point3D ToCoordinateSystemSpacePoint(Coordinate3D p)
        {
            return p.CoordinateSystem.ConvertTo(p.Point, CoordinateSystem);
        }

        /// <summary>
        /// Converts the given box to local space using the given coordinate system.
        /// </summary>
        public Box3D ToLocalSpace(Box3D b, CoordinateSystemAbstract coordinateSystem)
        {
            // Each corner is converted on its own; the result is the box spanned by the two
            // converted corners.
            return new Box3D(ToLocalSpace(b.Min, coordinateSystem), ToLocalSpace(b.Max, coordinateSystem));
        }

        /// <summary>
        /// Converts the given XZ box to local space using the given coordinate system.
        /// </summary>
        public BoxXZD ToLocalSpace(BoxXZD b, CoordinateSystemAbstract coordinateSystem)
        {
            return new BoxXZD(ToLocalSpace(b.Min, coordinateSystem), ToLocalSpace(b.Max, coordinateSystem));
        }

        /// <summary>
        /// Converts the given point to local space using the given coordinate system.
        /// </summary>
        public Point3D ToLocalSpace(Point3D p, CoordinateSystemAbstract coordinateSystem)
        {
            return coordinateSystem.ConvertTo(p, CoordinateSystem) - Point;
        }

        /// <summary>
        /// Converts the given XZ point to local space using the given coordinate system.
        /// </summary>
        public PointXZD ToLocalSpace(PointXZD p, CoordinateSystemAbstract coordinateSystem)
        {
            // The XZ point is lifted to Y = 0 for conversion, and the result is cast back to XZ.
            return (coordinateSystem.ConvertTo(p.CastToPoint3DWithY(0), CoordinateSystem) - Point).CastToPointXZD();
        }

        /// <summary>
        /// Computes the squared euclidean (2D) distance from this coordinate to the given coordinate.
        /// Typically for ED50, WGS 84 / Pseudo Mercator, UTM, TM, MGRS coordinate systems.
        /// </summary>
        public double SquareEuclideanDistanceXZTo(Coordinate3D p)
        {
            // Only X and Z count, so height differences are ignored. A distance of 3 returns 9.
            double d = p.CoordinateSystem.ConvertTo(p.Point, CoordinateSystem).DistanceToXZ(Point);
            return d * d;
        }

        /// <summary>
        /// Computes the squared euclidean (2D) distance from this coordinate to the given coordinate.
        /// Typically for ED50, WGS 84 / Pseudo Mercator, UTM, TM, MGRS coordinate systems.
        /// </summary>
        public double SquareEuclideanDistanceXZTo(Point3D p, CoordinateSystemAbstract coordinateSystem)
        {
            double d = coordinateSystem.ConvertTo(p, CoordinateSystem).DistanceToXZ(Point);
            return d * d;
        }

        /// <summary>
        /// Computes the squared euclidean (2D) distance from this coordinate to the given box.
        /// Typically for ED50, WGS 84 / Pseudo Mercator, UTM, TM, MGRS coordinate systems.
        /// </summary>
        public double SquareEuclideanDistanceXZTo(BoxXZD p, CoordinateSystemAbstract coordinateSystem)
        {
            // Only Min and Max are converted, with Y = 0, and the box they span is measured in
            // this coordinate's system.
            return new Box3D(coordinateSystem.ConvertTo(p.Min.CastToPoint3DWithY(0), CoordinateSystem), coordinateSystem.ConvertTo(p.Max.CastToPoint3DWithY(0), CoordinateSystem)).ClosestSqrDistanceXZ(Point);
        }

        /// <summary>
        /// Computes the squared euclidean (2D) distance from this coordinate to the given box.
        /// Typically for ED50, WGS 84 / Pseudo Mercator, UTM, TM, MGRS coordinate systems.
        /// </summary>
        public double SquareEuclideanDistanceXZTo(Box3D p, CoordinateSystemAbstract coordinateSystem)
        {
            return new Box3D(coordinateSystem.ConvertTo(p.Min, CoordinateSystem), coordinateSystem.ConvertTo(p.Max, CoordinateSystem)).ClosestSqrDistanceXZ(Point);
        }

        /// <summary>
        /// Converts the coordinate into a point of the given target coordinate system.
        /// </summary>
        public Point3D ConvertTo(CoordinateSystemAbstract targetCoordinateSystem)
        {
            return CoordinateSystem.ConvertTo(Point, targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the coordinate into a 3D coordinate of the given target coordinate system.
        /// </summary>
        public Coordinate3D ConvertToCoordinate3D(CoordinateSystemAbstract targetCoordinateSystem)
        {
            return new Coordinate3D(CoordinateSystem.ConvertTo(Point, targetCoordinateSystem), targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the coordinate into a 3D coordinate of the coordinate system given by the marker.
        /// </summary>
        public Coordinate3D ConvertTo(CoordinateSystemMarkerAbstract targetCoordinateSystemMarker)
        {
            return CoordinateSystem.ConvertTo(Point, targetCoordinateSystemMarker);
        }

        /// <summary>
        /// Determines whether this coordinate is contained in the given box on the XZ plane.
        /// </summary>
        public bool IsContainedXZ(Box3D box, CoordinateSystemAbstract boxCoordinateSystem)
        {
            // This point is converted into the box's system; the box itself is not converted.
            return box.ContainsXZ(CoordinateSystem.ConvertTo(Point, boxCoordinateSystem));
        }

        /// <summary>
        /// Returns a new coordinate that has been offsetted by the given point delta value.
        /// </summary>
        public Coordinate3D Shift(Point3D delta)
        {
            // The delta is added in this coordinate's own system, with no conversion.
            return new Coordinate3D(Point + delta, CoordinateSystem);
        }
    }
}
