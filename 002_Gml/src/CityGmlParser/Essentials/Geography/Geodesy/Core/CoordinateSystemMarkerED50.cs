/*
 * Reads latitude/longitude text the same way the WGS84 marker does, then relabels the point as
 * ED50.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemMarkerED50 : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerED50()
        {
        }

        /// <summary>
        /// No datum shift is applied: the same numbers are simply tagged with the ED50 system.
        /// Parse failures come from the WGS84 parser.
        /// </summary>
        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // {Lat} {Long}, read as the WGS84 marker reads them
            return new Coordinate3D( CoordinateSystemMarkerWGS84.Instance.FromUserFriendlyXZUIText( userFriendlyXZUIText ).Point, CoordinateSystemED50.Instance );
        }

        public static readonly CoordinateSystemMarkerED50 Instance = new CoordinateSystemMarkerED50();
    }
}
