/*
 * Converts a point near Ankara between WGS84 and transverse Mercator, UTM and MGRS, and checks
 * eastings and northings to within 1 cm. It also checks the zone and hemisphere choices at their
 * borders, and the parsing of system names and UI texts.
 */
using CityGmlParser.Essentials.Geography.Geodesy.Core;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Xunit;

namespace Kadastro3D.Tests
{
	// Expected eastings/northings: Karney's Krüger series on WGS84, computed apart from the code (and from ProjNET).
	public class GeodesyTests
	{
		static readonly Point3D Ankara = new Point3D(32.85, 900, 39.92); // X = longitude, Y = height, Z = latitude

		/// <summary>
		/// The two cases differ only by the scale factor. (487175.98 − 500000) × 0.9996 + 500000 =
		/// 487181.11, and 4420657.09 × 0.9996 = 4418888.83, so both use the same meridian, with
		/// factor 1 for TM and 0.9996 for UTM.
		/// </summary>
		[Theory]
		[InlineData("CoordinateSystemTM#33#N", 487175.9833, 4420657.0935)]
		[InlineData("EPSG:32636", 487181.1129, 4418888.8307)]
		public void ConvertsAnkaraFromWgs84AndBack(string wkt, double easting, double northing)
		{
			var wgs84 = CoordinateSystemAbstract.ParseCoordinateSystemFromWKT("CoordinateSystemWGS84");
			var target = CoordinateSystemAbstract.ParseCoordinateSystemFromWKT(wkt);
			var p = wgs84.ConvertTo(Ankara, target);
			Assert.Equal(easting, p.X, 0.01);
			Assert.Equal(northing, p.Z, 0.01);
			// The height passes through the projection unchanged, so it is compared exactly.
			Assert.Equal(900, p.Y);
			var back = target.ConvertTo(p, wgs84);
			Assert.Equal(Ankara.X, back.X, 1e-7);
			Assert.Equal(Ankara.Z, back.Z, 1e-7);
		}

		[Fact]
		public void UnknownWktGivesNull()
		{
			Assert.Null(CoordinateSystemAbstract.ParseCoordinateSystemFromWKT("EPSG:5255"));
			Assert.Null(CoordinateSystemAbstract.ParseCoordinateSystemFromWKT("CoordinateSystemTM#x"));
		}

		// Zone edges (a longitude on a zone border goes to the eastern zone) and hemispheres (the equator is southern for UTM).
		[Theory]
		[InlineData(35.999, 39.92, 36, HemisphereType.Northern, 756313.1060, 4423184.8749)]
		[InlineData(36.0, 39.92, 37, HemisphereType.Northern, 243601.4139, 4423187.7492)]
		[InlineData(32.85, -39.92, 36, HemisphereType.Southern, 487181.1129, 5581111.1693)]
		[InlineData(32.85, 0.0, 36, HemisphereType.Southern, 483308.7364, 10000000.0)]
		public void ChoosesUtmZoneAndHemisphere(double longitude, double latitude, int zone, HemisphereType hemisphere, double easting, double northing)
		{
			// Zones start at −180° and are 6° wide, so 36.0 opens zone 37. Southern northings are
			// 10,000,000 less the northern ones, e.g. 10000000 − 4418888.83 = 5581111.17.
			var c = CoordinateSystemWGS84.Instance.ConvertTo(new Point3D(longitude, 0, latitude), CoordinateSystemMarkerUTM.Instance);
			// Assert.Same expects one shared instance for each hemisphere and zone.
			Assert.Same(CoordinateSystemUTM.GetInstanceByZone(hemisphere, zone), c.CoordinateSystem);
			Assert.Equal(easting, c.Point.X, 0.01);
			Assert.Equal(northing, c.Point.Z, 0.01);
		}

		[Theory]
		[InlineData(31.49, 30)]
		[InlineData(31.5, 33)]
		public void ChoosesThreeDegreeTmZone(double longitude, int centralMeridian)
		{
			// Central meridians lie every 3° with borders halfway between them, so 31.5 goes to 33
			// and 31.49 to 30.
			var c = CoordinateSystemWGS84.Instance.ConvertTo(new Point3D(longitude, 0, 39.92), CoordinateSystemMarkerTM.Instance);
			Assert.Equal(centralMeridian, ((CoordinateSystemTM)c.CoordinateSystem).CentralMeridian);
		}

		[Theory]
		[InlineData("CoordinateSystemMarkerMGRS", "36SVK8718118888")]
		[InlineData("CoordinateSystemMarkerWGS84", "39°55'12\"N 32°51'E")]
		[InlineData("CoordinateSystemMarkerTM", "TM 33 487175.98 4420657.09")]
		public void ReadsUiTexts(string marker, string text)
		{
			var c = CoordinateSystemMarkerAbstract.ParseCoordinateSystemFromWKT(marker).FromUserFriendlyXZUIText(text);
			var p = c.CoordinateSystem.ConvertTo(c.Point, CoordinateSystemWGS84.Instance);
			Assert.Equal(Ankara.X, p.X, 1e-5);
			Assert.Equal(Ankara.Z, p.Z, 1e-5);
		}
	}
}
