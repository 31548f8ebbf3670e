/*
 * Parses MGRS grid text into a coordinate tagged with a cached MGRS system for each square. The
 * in-square easting is held in X and the northing in Z.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;
    using System.Text.RegularExpressions;
    using System.Globalization;

    public sealed class CoordinateSystemMarkerMGRS : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerMGRS()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            string strRegexMGRS = @"\s*([6][0]|[1-5][0-9]|[0]*[1-9])\s*([A-HJ-NP-Za-hj-np-z])\s*([A-HJ-NP-Za-hj-np-z])([A-HJ-NP-Za-hj-np-z])\s*([\d]{5}\s+[\d]{5}|[\d]{4}\s+[\d]{4}|[\d]{3}\s+[\d]{3}|[\d]{2}\s+[\d]{2}|[\d]{1}\s+[\d]{1}|\d{10}|\d{8}|\d{6}|\d{4}|\d{2})\s*";

            // Instantiate the regular expression object.
            Match m = Regex.Match( userFriendlyXZUIText, strRegexMGRS );

            // Check the match.
            if( m != null && m.Success )
            {
                Coordinate3D result;

                int zone = int.Parse( m.Groups[1].Value, CultureInfo.InvariantCulture );
                // Upper-casing keeps "33uvp" and "33UVP" on the same cached system instance.
                char band = char.ToUpper( m.Groups[2].Value[0] );
                char e100k = char.ToUpper( m.Groups[3].Value[0] );
                char n100k = char.ToUpper( m.Groups[4].Value[0] );

                result = new Coordinate3D( CoordinateSystemMGRS.GetInstanceByZoneBandE100kN100k( zone, band, e100k, n100k ) );

                // Get the string of coordinates and half them
                string strEastingNorthing1 = m.Groups[5].Value.Substring( 0, m.Groups[5].Value.Length / 2 ).PadRight( 5, '0' );
                // Contiguous digits are split in half and each half is right-padded to 5 places.
                // For example, "1234" gives "12", which becomes 12000, and "34", which becomes
                // 34000.
                string strEastingNorthing2 = m.Groups[5].Value.Substring( m.Groups[5].Value.Length / 2 ).PadRight( 5, '0' );

                // Parse into double the easting and northing
                result.Point.X = double.Parse( strEastingNorthing1, CultureInfo.InvariantCulture );
                result.Point.Y = 0; // In XZ plane by default
                result.Point.Z = double.Parse( strEastingNorthing2, CultureInfo.InvariantCulture );

                return result;
            }

            // Text the pattern cannot find throws a general Exception that quotes the input.
            throw new Exception( "Unable to parse:[" + userFriendlyXZUIText + "]" );
        }

        public static readonly CoordinateSystemMarkerMGRS Instance = new CoordinateSystemMarkerMGRS();
    }
}
