/*
 * Pairs a world coordinate system with an origin, so render coordinates are world coordinates
 * minus that origin. The marker also owns the matching render-space system.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;
    using System.Globalization;

    using CityGmlParser.Essentials.Mathematics.Topology.Core;

    using Point3D = CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D;

    public sealed class CoordinateSystemMarkerRenderSpace : CoordinateSystemMarkerAbstract
    {
        public readonly CoordinateSystemRenderSpace RenderSpaceCoordinateSystem;

        public readonly Point3D Origin;

        public readonly CoordinateSystemAbstract WorldSpaceCoordinateSystem = null;

        private CoordinateSystemMarkerRenderSpace( CoordinateSystemAbstract worldSpaceCoordinateSystem, Point3D origin )
        {
            WorldSpaceCoordinateSystem = worldSpaceCoordinateSystem;
            Origin = origin;

            // Created with a back-reference to this marker, so each marker has exactly one
            // render-space system.
            RenderSpaceCoordinateSystem = new CoordinateSystemRenderSpace( this );
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // default user friendly XZ format
            //      RenderSpace {x} {y} {z}
            string[] items = userFriendlyXZUIText.Split( ' ' );

            Coordinate3D result = new Coordinate3D( RenderSpaceCoordinateSystem );

            result.Point.X = double.Parse( items[1], CultureInfo.InvariantCulture );
            result.Point.Y = double.Parse( items[2], CultureInfo.InvariantCulture );
            result.Point.Z = double.Parse( items[3], CultureInfo.InvariantCulture );

            return result;
        }
    }
}
