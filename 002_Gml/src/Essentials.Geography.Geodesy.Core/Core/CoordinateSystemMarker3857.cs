namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemMarker3857 : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarker3857()
        {
        }

        public static readonly CoordinateSystemMarker3857 Instance = new CoordinateSystemMarker3857();
    }
}
