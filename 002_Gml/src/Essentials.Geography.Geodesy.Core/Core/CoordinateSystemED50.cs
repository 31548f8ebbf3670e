namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using CityGmlParser.Essentials.Mathematics.Topology.Core;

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
    }
}
