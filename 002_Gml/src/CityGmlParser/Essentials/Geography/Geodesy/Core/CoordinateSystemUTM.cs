/*
 * Represents UTM coordinate systems keyed by hemisphere and zone number, with every pair created
 * once by the static constructor and returned by lookup. X and Z hold the easting and northing,
 * and Y is a height passed through unchanged. The inverse projection to WGS84 uses the zone's
 * central meridian. Most other targets are reached by converting to WGS84 first and letting the
 * WGS84 singleton finish, while MGRS markers are built here directly from the zone and both the
 * WGS84 and UTM positions.
 */
using System;
using CityGmlParser.Essentials.Geography.Geodesy.Core.GeoCoordinateStandards;
using CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemUTM : CoordinateSystemAbstract
    {
        public readonly HemisphereType HemiSphere;

        public readonly TransverseMercatorProjection MercatorProjection;

        /// <summary>
        /// The zone's central meridian is Zone * 6 - 183 degrees, so zone 35 is centred on 27 and
        /// zone 1 on -177.
        /// </summary>
        public readonly int Zone;

        private static readonly CoordinateSystemUTM[] southernHemiSphereInstances;
        private static readonly CoordinateSystemUTM[] northernHemiSphereInstances;

        /// <summary>
        /// Indexes the zone directly with no range check; valid zones are 0 through 61, matching
        /// the arrays the static constructor builds.
        /// </summary>
        public static CoordinateSystemUTM GetInstanceByZone(HemisphereType hemiSphere, int zone)
        {
            return hemiSphere == HemisphereType.Northern
                ? northernHemiSphereInstances[zone]
                : southernHemiSphereInstances[zone];
        }

        /// <summary>
        /// Private, so instances come only from the static tables; the base name becomes, for
        /// example, CoordinateSystemUTM#35#S.
        /// </summary>
        private CoordinateSystemUTM(HemisphereType hemiSphere, int zone)
            : base("CoordinateSystemUTM#" + zone + "#" + hemiSphere.ToWkt())
        {
            HemiSphere = hemiSphere;
            MercatorProjection = HemiSphere == HemisphereType.Northern
                ? TransverseMercatorProjection.NorthernUTM
                : TransverseMercatorProjection.SouthernUTM;
            Zone = zone;
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystem3857 targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemED50 targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemTM targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem)
        {
            // Same-instance shortcut; because instances are shared per hemisphere and zone, any
            // other zone or hemisphere goes through WGS84.
            if (targetCoordinateSystem == this)
                return p;
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 targetCoordinateSystem)
        {
            var result = p;
            // Inverse projection about the zone's central meridian writes longitude into X and
            // latitude into Z, leaving Y as it was in p.
            MercatorProjection.ToWGS84(p.X, p.Z, Zone* 6 - 183, out result.X, out result.Z);
            return result;
        }

        public override CoordinateSystemMarkerAbstract Marker
        {
            get { return CoordinateSystemMarkerUTM.Instance; }
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker)
        {
            // Returns the point unchanged in this system rather than re-deriving the zone from its
            // longitude, so a point lying outside its zone stays in it.
            return new Coordinate3D(p, this);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, CoordinateSystemWGS84.Instance), CoordinateSystemWGS84.Instance);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker)
        {
            // Both the WGS84 position and the UTM position go to the grid conversion, which yields
            // three grid letters plus an easting and northing. The letters select the MGRS system,
            // and the height Y is kept.
            var wgs84 = ConvertTo(p, CoordinateSystemWGS84.Instance);
            int zone = Zone;
            char letter1, letter2, letter3;
            double easting, northing;
            MilitaryGridReferenceSystem.Convert(zone, wgs84, p, out letter1, out letter2, out letter3, out easting, out northing);
            return new Coordinate3D(new Point3D(easting, p.Y, northing),
                CoordinateSystemMGRS.GetInstanceByZoneBandE100kN100k(zone, letter1, letter2, letter3));
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem)
        {
            // The point is expressed in the render-space marker's world-space system, and the
            // marker's origin is then subtracted.
            return ConvertTo(p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem)-targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem) - targetCoordinateSystemMarker.Origin, targetCoordinateSystemMarker.RenderSpaceCoordinateSystem);
        }

        static CoordinateSystemUTM()
        {
            northernHemiSphereInstances = new CoordinateSystemUTM[62];
            southernHemiSphereInstances = new CoordinateSystemUTM[62];

            // Creates zones 0 to 61 for both hemispheres (124 instances), so the WGS84 zone
            // formula has a slot for every longitude from -180 to 180, whose largest result is 61
            // at 180.
            for (var zone = 0; zone <= 61; zone++)
            {
                southernHemiSphereInstances[zone] = new CoordinateSystemUTM(HemisphereType.Southern, zone);
                northernHemiSphereInstances[zone] = new CoordinateSystemUTM(HemisphereType.Northern, zone);
            }
        }

        public override int EPSGCode
        {
            get
            {
                // The code is a hemisphere base plus the zone; for example, zone 35 north gives
                // 32635 and zone 35 south gives 32735. Any other enum value gives -1.
                switch (HemiSphere)
                {
                    case HemisphereType.Southern:
                        return 32700 + Zone;
                    case HemisphereType.Northern:
                        return 32600 + Zone;
                    default:
                        return -1;
                }
            }
        }
    }
}
