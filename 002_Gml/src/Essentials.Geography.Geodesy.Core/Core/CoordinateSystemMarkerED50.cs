namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemMarkerED50 : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerED50()
        {
        }

        public static readonly CoordinateSystemMarkerED50 Instance = new CoordinateSystemMarkerED50();
    }
}
