/*
 * Base type for markers that turn user text into a coordinate. It also provides a lookup from a
 * marker name to that marker's shared instance.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public abstract class CoordinateSystemMarkerAbstract
    {
        public abstract Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText );

        /// <summary>
        /// Matches the exact, case-sensitive marker class name. Any other text, including null,
        /// returns null. The render-space and TurkeyThreader markers are never returned here, so
        /// callers must check the result for null.
        /// </summary>
        public static CoordinateSystemMarkerAbstract ParseCoordinateSystemFromWKT( string wkt )
        {
            CoordinateSystemMarkerAbstract result = null;

            if( "CoordinateSystemMarker3857" == wkt )
            {
                return CoordinateSystemMarker3857.Instance;
            }

            if( "CoordinateSystemMarkerTM" == wkt )
            {
                return CoordinateSystemMarkerTM.Instance;
            }

            if( "CoordinateSystemMarkerUTM" == wkt )
            {
                return CoordinateSystemMarkerUTM.Instance;
            }

            if( "CoordinateSystemMarkerWGS84" == wkt )
            {
                return CoordinateSystemMarkerWGS84.Instance;
            }

            if( "CoordinateSystemMarkerED50" == wkt )
            {
                return CoordinateSystemMarkerED50.Instance;
            }

            if( "CoordinateSystemMarkerMGRS" == wkt )
            {
                result = CoordinateSystemMarkerMGRS.Instance;
            }

            return result;
        }
    }
}
