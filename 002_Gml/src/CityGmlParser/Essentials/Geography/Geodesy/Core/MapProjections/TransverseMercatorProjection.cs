/*
 * Shared ProjNet transverse Mercator projections, each set by a scale factor and a false northing.
 * There are four fixed instances: plain TM (scale 1) and UTM (scale 0.9996), each in a northern
 * variant (false northing 0) and a southern variant (10,000,000 m). ToMercator and ToWGS84 copy
 * their inputs into the out values, then convert those values in place with a transform.
 * GetTransforms builds that transform on the first call for a given central meridian and caches it
 * per instance under a lock. After that, every call for the same meridian reuses the same pair of
 * transforms.
 */
using System.Collections.Generic;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections
{
    /// <summary>
    /// Transverse Mercator projection on the WGS84 ellipsoid between longitude/latitude in degrees and
    /// easting/northing in metres, for the central meridian given with each call (the projection is ProjNET's).
    /// </summary>
    public sealed class TransverseMercatorProjection
    {
        /// <summary>
        /// The southern instances add 10,000,000 m so that northings south of the equator stay
        /// positive. For example, latitude -1° comes out at roughly 9.89 million m instead of about
        /// -110,000 m.
        /// </summary>
        public static readonly TransverseMercatorProjection NorthernTM = new TransverseMercatorProjection(1.0, 0.0);
        public static readonly TransverseMercatorProjection SouthernTM = new TransverseMercatorProjection(1.0, 10000000.0);
        public static readonly TransverseMercatorProjection NorthernUTM = new TransverseMercatorProjection(0.9996, 0.0);
        public static readonly TransverseMercatorProjection SouthernUTM = new TransverseMercatorProjection(0.9996, 10000000.0);

        /// <summary>
        /// With this false easting, the central meridian maps to easting 500,000. Points up to 500
        /// km west of it therefore keep positive eastings.
        /// </summary>
        public const double FalseEasting = 500000.0;
        public readonly double ScaleFactor;
        public readonly double FalseNorthing;

        /// <summary>
        /// The cache is keyed by the exact double value of the central meridian, so 3.0 and
        /// 3.0000001 get separate entries. Index 0 holds geographic-to-projected and index 1 the
        /// inverse. No entry is ever removed.
        /// </summary>
        private readonly Dictionary<double, MathTransform[]> transforms = new Dictionary<double, MathTransform[]>();

        private TransverseMercatorProjection(double scaleFactor, double falseNorthing)
        {
            ScaleFactor = scaleFactor;
            FalseNorthing = falseNorthing;
        }

        public void ToMercator(double longitude, double latitude, double centralMeridian, out double easting, out double northing)
        {
            easting = longitude;
            northing = latitude;
            // On entry, easting and northing still hold the longitude and latitude; the transform
            // overwrites them with the projected values.
            GetTransforms(centralMeridian)[0].Transform(ref easting, ref northing);
        }

        public void ToWGS84(double easting, double northing, double centralMeridian, out double longitude, out double latitude)
        {
            longitude = easting;
            latitude = northing;
            GetTransforms(centralMeridian)[1].Transform(ref longitude, ref latitude);
        }

        private MathTransform[] GetTransforms(double centralMeridian)
        {
            // Dictionary does not support concurrent writes. Running the whole lookup-or-build
            // inside the lock also means each meridian's transforms are built only once.
            lock (transforms)
            {
                MathTransform[] result;
                if (!transforms.TryGetValue(centralMeridian, out result))
                {
                    var factory = new CoordinateSystemFactory();
                    var projection = factory.CreateProjection("Transverse_Mercator", "Transverse_Mercator", new List<ProjectionParameter>
                    {
                        new ProjectionParameter("latitude_of_origin", 0.0),
                        new ProjectionParameter("central_meridian", centralMeridian),
                        new ProjectionParameter("scale_factor", ScaleFactor),
                        new ProjectionParameter("false_easting", FalseEasting),
                        new ProjectionParameter("false_northing", FalseNorthing)
                    });
                    // The projected system uses WGS84 as its base, metres as its unit and
                    // east/north axes. Its name records the meridian.
                    var projected = factory.CreateProjectedCoordinateSystem("TM " + centralMeridian, GeographicCoordinateSystem.WGS84, projection, LinearUnit.Metre,
                        new AxisInfo("East", AxisOrientationEnum.East), new AxisInfo("North", AxisOrientationEnum.North));
                    var transformations = new CoordinateTransformationFactory();
                    // Both directions are built from the same projected system and stored
                    // together. As a result, ToMercator followed by ToWGS84 round-trips through
                    // one definition.
                    transforms[centralMeridian] = result = new[]
                    {
                        transformations.CreateFromCoordinateSystems(GeographicCoordinateSystem.WGS84, projected).MathTransform,
                        transformations.CreateFromCoordinateSystems(projected, GeographicCoordinateSystem.WGS84).MathTransform
                    };
                }
                return result;
            }
        }
    }
}
