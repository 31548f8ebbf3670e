using System;
using CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core.GeoCoordinateStandards
{
    /// <summary>
    /// MGRS (WGS84, AA letter scheme): latitude band, 100 km square letters and the position in the square
    /// of a UTM coordinate, and back.
    /// </summary>
    public static class MilitaryGridReferenceSystem
    {
        private const string Bands = "CDEFGHJKLMNPQRSTUVWXX";
        private const string RowLetters = "ABCDEFGHJKLMNPQRSTUV";
        private static readonly string[] ColumnLetters = { "ABCDEFGH", "JKLMNPQR", "STUVWXYZ" };

        /// <summary>
        /// From a point given both in WGS84 (X = longitude, Z = latitude) and in UTM zone <paramref name="zone"/>.
        /// </summary>
        public static void Convert(int zone, Point3D wgs84, Point3D utm, out char band, out char e100k, out char n100k, out double easting, out double northing)
        {
            band = Bands[Math.Max(0, Math.Min(20, (int)Math.Floor((wgs84.Z + 80.0) / 8.0)))];
            e100k = ColumnLetters[(zone - 1) % 3][(int)Math.Floor(utm.X / 100000.0) - 1];
            n100k = RowLetters[((int)Math.Floor(utm.Z / 100000.0) + (zone % 2 == 0 ? 5 : 0)) % 20];
            easting = utm.X % 100000.0;
            northing = utm.Z % 100000.0;
        }

        /// <summary>
        /// To UTM: the hemisphere, zone, easting and northing of a position in an MGRS 100 km square.
        /// </summary>
        public static void Convert(int zone, char band, char e100k, char n100k, double squareEasting, double squareNorthing,
            out HemisphereType hemisphere, out int utmZone, out double easting, out double northing)
        {
            hemisphere = band >= 'N' ? HemisphereType.Northern : HemisphereType.Southern;
            utmZone = zone;
            easting = (ColumnLetters[(zone - 1) % 3].IndexOf(e100k) + 1) * 100000.0 + squareEasting;
            northing = (RowLetters.IndexOf(n100k) - (zone % 2 == 0 ? 5 : 0) + 20) % 20 * 100000.0 + squareNorthing;
            double bandEasting, bandNorthing;
            var projection = hemisphere == HemisphereType.Northern ? TransverseMercatorProjection.NorthernUTM : TransverseMercatorProjection.SouthernUTM;
            projection.ToMercator(0.0, Bands.IndexOf(band) * 8.0 - 80.0, 0.0, out bandEasting, out bandNorthing);
            while (northing < Math.Floor(bandNorthing / 100000.0) * 100000.0)
            {
                northing += 2000000.0;
            }
        }
    }
}
