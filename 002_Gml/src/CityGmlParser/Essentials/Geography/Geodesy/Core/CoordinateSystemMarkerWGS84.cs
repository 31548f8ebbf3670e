/*
 * Parses latitude/longitude text into a coordinate in the shared WGS84 system.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;

    using CityGmlParser.Essentials.Geography.Geodesy.Core.Parsers.WGS84.Geospatial;
    using System.Globalization;

    public sealed class CoordinateSystemMarkerWGS84 : CoordinateSystemMarkerAbstract
    {

        private CoordinateSystemMarkerWGS84()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // {Lat} {Long}
            Coordinate3D result = new Coordinate3D( CoordinateSystemWGS84.Instance );

            // Parsing is delegated to Location.Parse, accepting any style with the invariant
            // culture.
            Location wgs84Location = Location.Parse( userFriendlyXZUIText, LocationStyles.Any, CultureInfo.InvariantCulture );

            if( wgs84Location != null )
            {
                // The axes are swapped relative to the input: longitude goes to X and latitude to
                // Z, matching how the geographic systems store points.
                result.Point.X = wgs84Location.Longitude.TotalDegrees;
                result.Point.Y = 0; // default to sit in XZ plane
                result.Point.Z = wgs84Location.Latitude.TotalDegrees;
            }
            else
            {
                // A null parse result becomes a general Exception that quotes the input.
                throw new Exception( "Unable To Parse:[" + userFriendlyXZUIText + "]" );
            }

            return result;
        }

        public static readonly CoordinateSystemMarkerWGS84 Instance = new CoordinateSystemMarkerWGS84();
    }
}
