/*
 * Parses a two-number text into a coordinate in the shared 3857 system.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System.Globalization;

    public sealed class CoordinateSystemMarker3857 : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarker3857()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // {x} {z}
            string[] items = userFriendlyXZUIText.Split( ' ' );
            // Tokens must be separated by single spaces, so "12.5 40" gives X 12.5, Y 0 and Z 40.
            // A double space yields an empty token that double.Parse rejects. Fewer than two
            // tokens throws IndexOutOfRangeException.
            return new Coordinate3D( double.Parse( items[0], CultureInfo.InvariantCulture ), 0, double.Parse( items[1], CultureInfo.InvariantCulture ), CoordinateSystem3857.Instance );
        }

        public static readonly CoordinateSystemMarker3857 Instance = new CoordinateSystemMarker3857();
    }
}
