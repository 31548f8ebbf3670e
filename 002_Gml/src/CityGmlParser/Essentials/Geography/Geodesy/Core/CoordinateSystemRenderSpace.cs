namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using CityGmlParser.Essentials.Mathematics.Topology.Core;

    using Point3D = CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D;

    /// <summary>
    /// This is a world space shifted by the marker's origin: render point = world point - Origin.
    /// For example, with Origin (1000, 0, 2000), world (1005, 0, 2007) becomes render (5, 0, 7).
    /// Every conversion adds Origin back first and lets the world space system do the rest.
    /// </summary>
    public sealed class CoordinateSystemRenderSpace : CoordinateSystemAbstract
    {
        public readonly CoordinateSystemMarkerRenderSpace MarkerRenderSpace;

        /// <summary>
        /// Each instance keeps its own marker, which Marker returns, so render spaces do not share
        /// one singleton marker as the other systems do.
        /// </summary>
        public CoordinateSystemRenderSpace( CoordinateSystemMarkerRenderSpace markerRenderSpace ) : base( typeof( CoordinateSystemRenderSpace ).Name )
        {
            MarkerRenderSpace = markerRenderSpace;
        }

        public override CoordinateSystemMarkerAbstract Marker
        {
            get
            {
                return MarkerRenderSpace;
            }
        }

        /// <summary>
        /// Adding Origin before the call is required, or the render offsets would be treated as
        /// world coordinates.
        /// </summary>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemUTM targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemMGRS targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemWGS84 targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemTM targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemED50 targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystem3857 targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem );
        }

        /// <summary>
        /// Between two render spaces the work runs in world space: add this origin, convert to the
        /// target's world system, then subtract the target's origin.
        /// </summary>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem )
        {
            return MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem ) - targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker )
        {
            // The result is wrapped in the target marker's render space system, not this one, so
            // its Point is relative to the target's Origin.
            return new Coordinate3D(
                       MarkerRenderSpace.WorldSpaceCoordinateSystem.ConvertTo( p + MarkerRenderSpace.Origin, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem ) - targetCoordinateSystemMarker.Origin,
                       targetCoordinateSystemMarker.RenderSpaceCoordinateSystem );
        }

        /// <summary>
        /// A render space (shifted world space) has no EPSG code.
        /// </summary>
        public override int EPSGCode => -1;
    }
}
