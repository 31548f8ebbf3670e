namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemMarkerTurkeyThreader : CoordinateSystemMarkerAbstract
    {
        private CoordinateSystemMarkerTurkeyThreader()
        {
        }

        public static readonly CoordinateSystemMarkerTurkeyThreader Instance = new CoordinateSystemMarkerTurkeyThreader();
    }
}
