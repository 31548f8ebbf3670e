/*
 * Parses text that starts with a threader name into a coordinate in the matching TurkeyThreader
 * system.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System.Globalization;

    public sealed class CoordinateSystemMarkerTurkeyThreader : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerTurkeyThreader()
        {
        }

        public override Coordinate3D FromUserFriendlyXZUIText( string userFriendlyXZUIText )
        {
            // {threader name} {x} {z}
            string[] items = userFriendlyXZUIText.Split( ' ' );
            // The first token is the name passed to the lookup, so a name containing a space would
            // shift the numbers. X and Z come from tokens two and three, and Y is 0.
            return new Coordinate3D( double.Parse( items[1], CultureInfo.InvariantCulture ), 0, double.Parse( items[2], CultureInfo.InvariantCulture ), CoordinateSystemTurkeyThreader.GetInstanceByThreaderName( items[0] ) );
        }

        public static readonly CoordinateSystemMarkerTurkeyThreader Instance = new CoordinateSystemMarkerTurkeyThreader();
    }
}
