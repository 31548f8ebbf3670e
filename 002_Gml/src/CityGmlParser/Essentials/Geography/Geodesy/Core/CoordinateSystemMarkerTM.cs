/*
 * Parses TM text into a coordinate whose system is looked up by central meridian.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;
    using System.Globalization;

    using CityGmlParser.Essentials.Mathematics.Topology.Core;

    public sealed class CoordinateSystemMarkerTM : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerTM()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // TM {central meridian} {x} {z}

            string[] items = userFriendlyXZUIText.Split( ' ' );

            // The first token is skipped and the hemisphere is always Northern. The meridian must
            // be a whole number: "TM 27 500000 4500000" parses, but a meridian of "27.5" throws
            // FormatException.
            Coordinate3D result = new Coordinate3D( CoordinateSystemTM.GetInstanceByCentralMeridian( HemisphereType.Northern, int.Parse( items[1], CultureInfo.InvariantCulture ) ) );

            // Parse into double the easting and northing
            result.Point.X = double.Parse( items[2], CultureInfo.InvariantCulture );
            result.Point.Y = 0; // In XZ plane by default
            result.Point.Z = double.Parse( items[3], CultureInfo.InvariantCulture );

            return result;
        }

        public static readonly CoordinateSystemMarkerTM Instance = new CoordinateSystemMarkerTM();
    }
}
