/*
 * Represents transverse Mercator coordinate systems keyed by hemisphere and integer central
 * meridian. The static constructor builds one shared instance per pair up front, and callers fetch
 * them by lookup. X and Z hold the projected easting and northing, and Y is a height carried
 * through untouched. Nearly every conversion first goes to WGS84 through the hemisphere's
 * projection and then lets the WGS84 singleton convert onward, so WGS84 acts as the hub.
 * Render-space targets are reached by converting into the marker's world-space system and
 * subtracting its origin.
 */
using System;
using CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemTM : CoordinateSystemAbstract
    {
        public readonly HemisphereType HemiSphere;

        /// <summary>
        /// Chosen once in the constructor from the hemisphere; the same object runs both directions
        /// of the projection, with the central meridian passed on each call.
        /// </summary>
        public readonly TransverseMercatorProjection MercatorProjection;

        /// <summary>
        /// Whole degrees of longitude; it is also the offset into the instance arrays and the only
        /// key that EPSGCode switches on.
        /// </summary>
        public readonly int CentralMeridian;

        /// <summary>
        /// Indexed by central meridian plus 179, so meridian -179 sits in slot 0 and meridian 179
        /// in slot 358.
        /// </summary>
        private static readonly CoordinateSystemTM[] southernHemiSphereInstances;
        private static readonly CoordinateSystemTM[] northernHemiSphereInstances;

        /// <summary>
        /// There is no range check, so the caller must pass a meridian from -179 to 179; for
        /// example, 30 reads slot 209. Since each hemisphere and meridian pair has exactly one
        /// instance, systems can be compared by reference.
        /// </summary>
        public static CoordinateSystemTM GetInstanceByCentralMeridian(HemisphereType hemiSphere, int centralMeridian)
        {
            return hemiSphere == HemisphereType.Northern
                ? northernHemiSphereInstances[centralMeridian + 179]
                : southernHemiSphereInstances[centralMeridian + 179];
        }

        /// <summary>
        /// Private, so instances come only from the static tables; the base name becomes, for
        /// example, CoordinateSystemTM#30#N.
        /// </summary>
        private CoordinateSystemTM(HemisphereType hemiSphere, int centralMeridian)
            : base("CoordinateSystemTM#" + centralMeridian + "#" + hemiSphere.ToWkt())
        {
            HemiSphere = hemiSphere;
            MercatorProjection = HemiSphere == HemisphereType.Northern
                ? TransverseMercatorProjection.NorthernTM
                : TransverseMercatorProjection.SouthernTM;
            CentralMeridian = centralMeridian;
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
            // Shortcut only for this very instance; any other TM system, including the same
            // meridian in the other hemisphere, is reached through WGS84.
            if (targetCoordinateSystem == this)
                return p;
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 targetCoordinateSystem)
        {
            // Y (height) is kept as given, while X and Z are filled with longitude and latitude by
            // the inverse projection about this system's central meridian.
            var result = new Point3D(0, p.Y, 0);
            MercatorProjection.ToWGS84(p.X, p.Z, CentralMeridian, out result.X, out result.Z);
            return result;
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystem);
        }

        public override CoordinateSystemMarkerAbstract Marker
        {
            get { return CoordinateSystemMarkerTM.Instance; }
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
            // This is not an identity: routing through WGS84 lets the WGS84 side choose the
            // central meridian from the point's longitude, so the result may land in a different
            // TM system.
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker)
        {
            // Converts straight to WGS84 and wraps the result with the WGS84 singleton, skipping
            // the second hop the other marker overloads take.
            return new Coordinate3D(ConvertTo(p, CoordinateSystemWGS84.Instance), CoordinateSystemWGS84.Instance);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker)
        {
            return CoordinateSystemWGS84.Instance.ConvertTo(ConvertTo(p, CoordinateSystemWGS84.Instance), targetCoordinateSystemMarker);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem)
        {
            // The point is first expressed in the render-space marker's world-space system, and
            // the marker's origin is then subtracted so the result is relative to it.
            return ConvertTo(p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem)-targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem) - targetCoordinateSystemMarker.Origin, targetCoordinateSystemMarker.RenderSpaceCoordinateSystem);
        }

        static CoordinateSystemTM()
        {
            // Must finish before any lookup can run; the loop creates both hemispheres' systems
            // for every integer meridian from -179 to 179, which is 718 instances in all.
            southernHemiSphereInstances = new CoordinateSystemTM[379];
            northernHemiSphereInstances = new CoordinateSystemTM[379];

            for (var centralMeridian = -179; centralMeridian <= 179; centralMeridian++)
            {
                southernHemiSphereInstances[179 + centralMeridian] = new CoordinateSystemTM(HemisphereType.Southern, centralMeridian);
                northernHemiSphereInstances[179 + centralMeridian] = new CoordinateSystemTM(HemisphereType.Northern, centralMeridian);
            }
        }

        public override int EPSGCode
        {
            get
            {
                // Only meridians 27 through 45 in steps of 3 have a code, and the same code serves
                // both hemispheres; any other meridian throws ArgumentOutOfRangeException.
                switch (CentralMeridian)
                {
                    case 27:
                        return 5253;
                    case 30:
                        return 5254;
                    case 33:
                        return 5255;
                    case 36:
                        return 5256;
                    case 39:
                        return 5257;
                    case 42:
                        return 5258;
                    case 45:
                        return 5259;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
}
