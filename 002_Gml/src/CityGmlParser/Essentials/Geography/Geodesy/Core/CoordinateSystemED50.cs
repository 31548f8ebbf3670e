/*
 * Represents the ED50 geographic system as one shared instance. It converts points by shifting
 * longitude and latitude to WGS84 with ProjNet, then hands the result to the WGS84 system for any
 * further step. Points carry longitude in X, latitude in Z and height in Y, and only X and Z pass
 * through the datum transform. Render-space targets are reached by converting to the target's
 * world system and subtracting its origin. Both transform directions are built once during static
 * initialisation.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using CityGmlParser.Essentials.Mathematics.Topology.Core;
    using ProjNet.CoordinateSystems;
    using ProjNet.CoordinateSystems.Transformations;

    using Point3D = CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D;

    /// <summary>
    /// CoordinateSystemED50
    /// </summary>
    public sealed class CoordinateSystemED50 : CoordinateSystemAbstract
    {
        /// <summary>
        /// instance
        /// </summary>
        public static readonly CoordinateSystemED50 Instance = new CoordinateSystemED50();

        /// <summary>
        /// CoordinateSystemED50
        /// </summary>
        private CoordinateSystemED50()
            : base( typeof( CoordinateSystemED50 ).Name )
        {
        }

        /// <summary>
        /// Will return an intance of the CoordinateSystemMarkerED50
        /// </summary>
        public override CoordinateSystemMarkerAbstract Marker
        {
            get
            {
                return CoordinateSystemMarkerED50.Instance;
            }
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystem"></param>
        /// <returns></returns>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem )
        {
            // RenderSpace operations, math done in world space
            return base.ConvertTo( p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem ) - targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker )
        {
            // RenderSpace operations, math done in world space
            return new Coordinate3D(
                       base.ConvertTo( p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem ) - targetCoordinateSystemMarker.Origin,
                       targetCoordinateSystemMarker.RenderSpaceCoordinateSystem ); // Wrap the result with the render space coordinate system ( target )
        }

        /// <summary>
        /// ED50 longitude/latitude to and from WGS84 by ProjNET, with the EPSG:1133 shift (-87, -98, -121 m).
        /// </summary>
        private static readonly MathTransform[] datumTransforms = CreateDatumTransforms();

        /// <summary>
        /// Builds the transform pair once. Index 0 is ED50 to WGS84 and index 1 is the reverse, and
        /// the methods below rely on that order.
        /// </summary>
        private static MathTransform[] CreateDatumTransforms()
        {
            // Parses the ED50 definition from WKT. A failure here is thrown during type
            // initialisation, so it shows up as a TypeInitializationException the first time the
            // class is used.
            var ed50 = new CoordinateSystemFactory().CreateFromWkt( "GEOGCS[\"ED50\",DATUM[\"European_Datum_1950\",SPHEROID[\"International 1924\",6378388,297],TOWGS84[-87,-98,-121,0,0,0,0]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]" );
            var factory = new CoordinateTransformationFactory();
            // Both directions are derived from the same ED50 object, so they share identical datum
            // parameters.
            return new[] { factory.CreateFromCoordinateSystems( ed50, GeographicCoordinateSystem.WGS84 ).MathTransform, factory.CreateFromCoordinateSystems( GeographicCoordinateSystem.WGS84, ed50 ).MathTransform };
        }

        /// <summary>
        /// Applies a 2D transform to the horizontal pair only, with X as the first ordinate and Z
        /// as the second. Y is copied through unchanged, so heights are not shifted between datums.
        /// </summary>
        private static Point3D Transform( Point3D p, MathTransform transform )
        {
            double x = p.X, z = p.Z;
            // The library overwrites x and z in place. Working on locals leaves the input point
            // untouched.
            transform.Transform( ref x, ref z );
            return new Point3D( x, p.Y, z );
        }

        /// <summary>
        /// The reverse direction, used to bring WGS84 longitude and latitude into ED50.
        /// </summary>
        internal static Point3D FromWGS84( Point3D p ) => Transform( p, datumTransforms[1] );

        public override Point3D ConvertTo( Point3D p, CoordinateSystemWGS84 targetCoordinateSystem ) => Transform( p, datumTransforms[0] );

        /// <summary>
        /// Identity conversion: the same datum needs no shift.
        /// </summary>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemED50 targetCoordinateSystem ) => p;

        /// <summary>
        /// Takes two hops: a shift to WGS84 first, then the WGS84 system does the projection. Any
        /// change to the WGS84 conversions therefore changes results here too.
        /// </summary>
        public override Point3D ConvertTo( Point3D p, CoordinateSystem3857 targetCoordinateSystem ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystem );

        public override Point3D ConvertTo( Point3D p, CoordinateSystemTM targetCoordinateSystem ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystem );

        public override Point3D ConvertTo( Point3D p, CoordinateSystemUTM targetCoordinateSystem ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystem );

        public override Point3D ConvertTo( Point3D p, CoordinateSystemMGRS targetCoordinateSystem ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystem );

        /// <summary>
        /// Wraps the unchanged point with this system as its tagged system.
        /// </summary>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker ) => new Coordinate3D( p, this );

        /// <summary>
        /// Marker targets follow the same two-hop route through WGS84, and the WGS84 side picks the
        /// resulting concrete system.
        /// </summary>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystemMarker );

        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystemMarker );

        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystemMarker );

        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystemMarker );

        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker ) => CoordinateSystemWGS84.Instance.ConvertTo( ConvertTo( p, CoordinateSystemWGS84.Instance ), targetCoordinateSystemMarker );

        /// <summary>
        /// The EPSG code reported for this geographic system.
        /// </summary>
        public override int EPSGCode => 4230;
    }
}
