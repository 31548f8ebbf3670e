using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    /// <summary>
    /// Class that is used to keep track of a coordinate system.
    /// </summary>
    public sealed class CoordinateSystem3857 : CoordinateSystemAbstract
    {
        // Fields

        public const double SPHERICAL_CONVERSION_RADIUS = 6378136.999999986;
        /// <summary>
        /// The layout is X easting and Z northing, in metres, with Y as height. 20037508.3427892 is
        /// pi times 6378137, half the width of the projected square.
        /// </summary>
        public static readonly Point3D EARTH_SOUTH_WEST = new Point3D(-20037508.3427892, 0, -20037508.3427892);
        public static readonly Point3D EARTH_NORTH_EAST = new Point3D(20037508.3427892, 0, 20037508.3427892);
        /// <summary>
        /// Evaluates to (40075016.6855784, 0, 40075016.6855784).
        /// </summary>
        public static readonly Point3D EARTH_SIZE = EARTH_NORTH_EAST - EARTH_SOUTH_WEST;

        /// <summary>
        /// Static initialisers run in textual order, so Instance must stay above One and Zero.
        /// Moved below them, they would capture a null system. The private constructor keeps
        /// Instance the only object of this type.
        /// </summary>
        public static readonly CoordinateSystem3857 Instance = new CoordinateSystem3857();

        public static readonly Coordinate3D One = new Coordinate3D(1, 1, 1, Instance);
        public static readonly Coordinate3D Zero = new Coordinate3D(0, 0, 0, Instance);

        // Constructors

        private CoordinateSystem3857()
            : base("CoordinateSystem3857")
        {
        }

        // Methods

        /// <summary>
        /// Converts the given point in this coordinate system to the 3857 system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystem3857 targetCoordinateSystem)
        {
            // Source and target are the same system, so the point is returned unchanged.
            return p;
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the ED50 system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemED50 targetCoordinateSystem)
        {
            // ED50, TM, UTM and MGRS are all reached by going to WGS84 first and then converting
            // from there.
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the TM system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemTM targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the UTM system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the MGRS system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the WGS84 system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 coordinateSystem)
        {
                // Inverse spherical Mercator with a radius of 6378137, written out as a literal
                // here. X over the radius gives longitude in radians.
                double mx3857 = p.X / 6378137.0;
                double mx4326Deg = mx3857 * MathTopology.RAD_TO_DEG;
                // These three steps wrap longitude into [-180, 180) as lon - floor((lon + 180) /
                // 360) * 360. For example, 190 gives floor(1.028) = 1, so -170, and exactly 180
                // gives -180.
                double mx4326DegNormalisationHlp = (mx4326Deg + 180) / 360;
                double mx4326DegNormalisationHlpFloored = Math.Floor(mx4326DegNormalisationHlp);
                double mx4326DegNormalised = (mx4326Deg - mx4326DegNormalisationHlpFloored * 360);

                // This is the inverse Gudermannian. Z = 0 gives pi/2 - 2 * pi/4 = 0, and Z =
                // 20037508.34 gives about 85.0511 degrees.
                double my4326Rad = Math.PI / 2 - 2 * Math.Atan(Math.Exp((-1.0 * p.Z) / 6378137.0));
                // Output is X = longitude in degrees, Y = height unchanged, Z = latitude in
                // degrees.
                return new Point3D(mx4326DegNormalised, p.Y, my4326Rad * MathTopology.RAD_TO_DEG);
        }

        /// <summary>
        /// Gets the marker for this coordinate system.
        /// </summary>
        public override CoordinateSystemMarkerAbstract Marker => CoordinateSystemMarker3857.Instance;

        /// <summary>
        /// Converts the given point in this coordinate system to the 3857 system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker)
        {
            // Marker overloads return the point tagged with the system it now lies in.
            return new Coordinate3D(p, this);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the ED50 system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, CoordinateSystemED50.Instance), CoordinateSystemED50.Instance);
        }
        
        /// <summary>
        /// Converts the given point in this coordinate system to the TM system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker)
        {
            // The WGS84 system resolves the marker to a concrete TM, UTM or MGRS instance.
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the UTM system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }
        /// <summary>
        /// Converts the given point in this coordinate system to the WGS84 system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, CoordinateSystemWGS84.Instance), CoordinateSystemWGS84.Instance);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the MGRS system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the render space system.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem)
        {
            // Render space conversion from this system throws, so a render space target passed to
            // the generic ConvertTo also throws here.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the render space system.
        /// </summary>
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker)
        {
            throw new NotImplementedException();
        }

        public override int EPSGCode => 3857;
    }


    /// <summary>
    /// Class that is used to keep track of a coordinate system.
    /// </summary>
    public abstract class CoordinateSystemAbstract
    {
        // Types

        protected const uint UI_SIGNIFICANT_DIGIT_COUNT = 2;

        // Fields

        public readonly string WKT;

        // Methods

        /// <summary>
        /// Retrieves a projection based on the given WKT.
        /// </summary>
        public static CoordinateSystemAbstract ParseCoordinateSystemFromWKT(string wkt)
        {
            // Tries the formats in order: the local '#' format, then "EPSG:n", then "SRID:n", then
            // proj4 text. The first non-null result wins. Each parser swallows its own exceptions,
            // so null or malformed input falls through and ends as null.
            CoordinateSystemAbstract p = ParseCoordinateSystemFromLocalWKTFormat(wkt);
            if (p == null)
            {
                p = ParseCoordinateSystemFromEPSGCode(wkt);
            }
            if (p == null)
            {
                p = ParseCoordinateSystemFromSRID(wkt);
            }
            if (p == null)
            {
                p = ParseProj4Text(wkt);
            }
            return p;
        }

        /// <summary>
        /// Retrieves a projection based on the given WKT.
        /// </summary>
        private static CoordinateSystemAbstract ParseCoordinateSystemFromLocalWKTFormat(string wkt)
        {
            CoordinateSystemAbstract projection = null;
            try
            {
                // The local format is Name#arg#arg, e.g. "CoordinateSystemUTM#35#S" gives UTM zone
                // 35, southern. The hemisphere is read only when there are exactly three parts.
                // Any letter other than S leaves it Northern.
                string[] splitWKT = wkt.Split('#');
                if (splitWKT[0] == "CoordinateSystem3857")
                {
                    return CoordinateSystem3857.Instance;
                }
                else if (splitWKT[0] == "CoordinateSystemTM")
                {
                    HemisphereType hemisphere = HemisphereType.Northern;
                    if (splitWKT.Length == 3)
                    {
                        if (splitWKT[2].Trim().ToUpper() == "S")
                        {
                            hemisphere = HemisphereType.Southern;
                        }
                        else if (splitWKT[2].Trim().ToUpper() == "N")
                        {
                            hemisphere = HemisphereType.Northern;
                        }
                    }
                    // A missing or non-integer part throws here and the catch turns that into
                    // null.
                    return CoordinateSystemTM.GetInstanceByCentralMeridian(hemisphere, int.Parse(splitWKT[1], System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (splitWKT[0] == "CoordinateSystemUTM")
                {
                    HemisphereType hemisphere = HemisphereType.Northern;
                    if (splitWKT.Length == 3)
                    {
                        if (splitWKT[2].Trim().ToUpper() == "S")
                        {
                            hemisphere = HemisphereType.Southern;
                        }
                        else if (splitWKT[2].Trim().ToUpper() == "N")
                        {
                            hemisphere = HemisphereType.Northern;
                        }
                    }
                    return CoordinateSystemUTM.GetInstanceByZone(hemisphere, int.Parse(splitWKT[1], System.Globalization.CultureInfo.InvariantCulture));
                }
                else if (splitWKT[0] == "CoordinateSystemWGS84")
                {
                    return CoordinateSystemWGS84.Instance;
                }
                else if (splitWKT[0] == "CoordinateSystemED50")
                {
                    return CoordinateSystemED50.Instance;
                }
                else if (splitWKT[0] == "CoordinateSystemMGRS")
                {
                    // Needs five parts: the zone, then three parts of which only the first
                    // character is used. Names that match no branch return null.
                    projection = CoordinateSystemMGRS.GetInstanceByZoneBandE100kN100k(int.Parse(splitWKT[1], System.Globalization.CultureInfo.InvariantCulture), splitWKT[2][0], splitWKT[3][0], splitWKT[4][0]);
                }
            }
            catch
            {
                // Any failure, including exceptions from the GetInstance calls, yields null so the
                // next format is tried.
                projection = null;
            }
            return projection;
        }

        /// <summary>
        /// Retrieves a projection based on the EPSG code given in the WKT.
        /// </summary>
        private static CoordinateSystemAbstract ParseCoordinateSystemFromEPSGCode(string wkt)
        {
            CoordinateSystemAbstract projection = null;
            try
            {
                string[] splitWKT = wkt.Split(':');
                // The prefix is matched case-insensitively and only the second part is read, e.g.
                // "epsg:32635" gives UTM zone 35, northern.
                if ((splitWKT.Length > 1) && (splitWKT[0].ToLower() == "epsg"))
                {
                    projection = FindProjectionByEPSGCode(int.Parse(splitWKT[1], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch
            {
                projection = null;
            }
            return projection;
        }

        /// <summary>
        /// Retrieves a projection based on an SRID string given in the WKT.
        /// </summary>
        private static CoordinateSystemAbstract ParseCoordinateSystemFromSRID(string wkt)
        {
            CoordinateSystemAbstract projection = null;
            try
            {
                string[] splitWKT = wkt.Split(':');
                if ((splitWKT.Length > 1) && (splitWKT[0].ToLower() == "srid"))
                {
                    // SRID numbers are looked up as EPSG codes.
                    projection = FindProjectionBySRID(int.Parse(splitWKT[1], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            catch
            {
                projection = null;
            }
            return projection;
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the given target coordinate system.
        /// </summary>
        public Point3D ConvertTo(Point3D p, CoordinateSystemAbstract targetCoordinateSystem)
        {
            // Dispatches on the runtime type to the typed abstract overload. A null or unlisted
            // target makes every 'is' test false and throws NotImplementedException.
            if (targetCoordinateSystem is CoordinateSystem3857)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystem3857);
            }
            else if (targetCoordinateSystem is CoordinateSystemTM)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemTM);
            }
            else if (targetCoordinateSystem is CoordinateSystemUTM)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemUTM);
            }
            else if (targetCoordinateSystem is CoordinateSystemWGS84)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemWGS84);
            }
            else if (targetCoordinateSystem is CoordinateSystemED50)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemED50);
            }
            else if (targetCoordinateSystem is CoordinateSystemMGRS)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemMGRS);
            }
            else if (targetCoordinateSystem is CoordinateSystemRenderSpace)
            {
                return ConvertTo(p, targetCoordinateSystem as CoordinateSystemRenderSpace);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the given target coordinate system.
        /// </summary>
        public Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerAbstract targetCoordinateSystemMarker)
        {
            // Marker dispatch follows the same rule; a null or unlisted marker throws.
            if (targetCoordinateSystemMarker is CoordinateSystemMarker3857)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarker3857);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerTM)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerTM);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerUTM)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerUTM);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerWGS84)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerWGS84);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerED50)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerED50);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerMGRS)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerMGRS);
            }
            else if (targetCoordinateSystemMarker is CoordinateSystemMarkerRenderSpace)
            {
                return ConvertTo(p, targetCoordinateSystemMarker as CoordinateSystemMarkerRenderSpace);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected CoordinateSystemAbstract(string wkt)
        {
            // WKT holds the name the local '#' format matches, so parsing
            // CoordinateSystem3857.Instance.WKT returns Instance again.
            WKT = wkt;
        }

        /// <summary>
        /// Converts the given point in this coordinate system to the 3857 system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystem3857 targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the ED50 system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemED50 targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the TM system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemTM targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the UTM system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the WGS84 system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the MGRS system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the render space system.
        /// </summary>
        public abstract Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem);

        /// <summary>
        /// Converts the given point in this coordinate system to the 3857 system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the ED50 system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the TM system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the UTM system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the WGS84 system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the MGRS system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker);

        /// <summary>
        /// Converts the given point in this coordinate system to the render space system.
        /// </summary>
        public abstract Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker);

        // Properties /////////////

        /// <summary>
        /// Gets the marker for this coordinate system.
        /// </summary>
        public abstract CoordinateSystemMarkerAbstract Marker { get; }

        /// <summary>
        /// Gets the EPSG code of this coordinate system.
        /// </summary>
        public abstract int EPSGCode { get; }

        // Methods ////////////

        /// <summary>
        /// Determines the coordinate system in function of the EPSG code.
        /// </summary>
        public static CoordinateSystemAbstract FindProjectionByEPSGCode(int epsgCode)
        {
            // Only 4326, the TM codes below and the UTM ranges map to a system; any other code
            // gives null, 3857 included.
            if (epsgCode == 4326)
            {
                return CoordinateSystemWGS84.Instance;
            }

            // Codes come in pairs that share a central meridian (27, 30, 33, 36, 39), all
            // northern. 2324 and 2325 stand alone, for 42 and 45.
            if (epsgCode == 2319) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 27); }
            if (epsgCode == 3039) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 27); }
            if (epsgCode == 2320) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 30); }
            if (epsgCode == 3042) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 30); }
            if (epsgCode == 2321) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 33); }
            if (epsgCode == 3045) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 33); }
            if (epsgCode == 2322) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 36); }
            if (epsgCode == 3048) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 36); }
            if (epsgCode == 2323) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 39); }
            if (epsgCode == 3051) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 39); }
            if (epsgCode == 2324) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 42); }
            if (epsgCode == 2325) { return CoordinateSystemTM.GetInstanceByCentralMeridian(HemisphereType.Northern, 45); }

            if ((32601 <= epsgCode) && (epsgCode <= 32660))
            {
                // Zone = code - 32600, so 32635 gives zone 35, northern.
                return CoordinateSystemUTM.GetInstanceByZone(HemisphereType.Northern, epsgCode - 32600);
            }

            if ((32701 <= epsgCode) && (epsgCode <= 32760))
            {
                // Zone = code - 32700, so 32735 gives zone 35, southern.
                return CoordinateSystemUTM.GetInstanceByZone(HemisphereType.Southern, epsgCode - 32700);
            }

            return null;
        }

        /// <summary>
        /// Determines the coordinate system in function of the given SRID.
        /// </summary>
        public static CoordinateSystemAbstract FindProjectionBySRID(int srid)
        {
            return FindProjectionByEPSGCode(srid);
        }

        /// <summary>
        /// Parses a projection based on the given Proj4Text string.
        /// </summary>
        public static CoordinateSystemAbstract ParseProj4Text(string proj4Text)
        {
            try
            {
                // Tokens may come in any order. Keys are trimmed and lower-cased, and a bare
                // "south" token sets the southern hemisphere. For example, "+proj=utm +zone=35
                // +south" gives UTM zone 35, southern.
                string[] splitProj4Text = proj4Text.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries);

                string strProj = string.Empty;
                int intLon0 = int.MinValue;
                int intZone = int.MinValue;
                HemisphereType hemisphere = HemisphereType.Northern;

                for (int i = 0; i < splitProj4Text.Length; i++)
                {
                    string[] s = splitProj4Text[i].Split(new char[] { '=' });
                    if (s.Length == 2)
                    {
                        string property = s[0].Trim().ToLower();
                        if (property == "proj")
                        {
                            strProj = s[1].Trim();
                        }
                        else if (property == "lon_0")
                        {
                            // lon_0 must be an integer, so "27.5" fails and leaves the
                            // int.MinValue sentinel, and tmerc then returns null.
                            if (!Int32.TryParse(s[1], out intLon0))
                            {
                                intLon0 = int.MinValue;
                            }
                        }
                        else if (property == "zone")
                        {
                            if (!Int32.TryParse(s[1], out intZone))
                            {
                                intZone = int.MinValue;
                            }
                        }
                        else if (property == "ellps")
                        {
                            string strEllps = s[1].Trim();
                        }
                    }
                    else
                    {
                        if (splitProj4Text[i].Trim() == "south")
                        {
                            hemisphere = HemisphereType.Southern;
                        }

                    }
                }

                // The proj value is compared case-sensitively. tmerc needs lon_0 and utm needs
                // zone, or the result is null.
                if (strProj == "tmerc")
                {
                    if (intLon0 != int.MinValue)
                    {
                        return CoordinateSystemTM.GetInstanceByCentralMeridian(hemisphere, intLon0);
                    }
                }
                else if (strProj == "utm")
                {
                    if (intZone != int.MinValue)
                    {
                        return CoordinateSystemUTM.GetInstanceByZone(hemisphere, intZone);
                    }
                }
                else if (strProj == "longlat")//proj=longlat +datum=WGS84 +no_defs 
                {
                    // Any longlat projection maps to WGS84, whatever datum is given.
                    return CoordinateSystemWGS84.Instance;
                }

            }
            catch
            {
            }
            // Reached when proj is missing or unknown, when a required parameter is absent, or
            // when an exception was swallowed, e.g. for null input.
            return null;
        }
    }
}
