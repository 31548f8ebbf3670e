/*
 * Holds the single WGS84 system that every other system converts through, with X as longitude and
 * Z as latitude in degrees and Y as a height that each conversion keeps. It projects forward to
 * spherical Web Mercator, TM and UTM using the target's own projection and central meridian, and
 * it hands ED50 off to that class. MGRS is reached via UTM. Marker conversions choose the concrete
 * target system from the point itself: TM by the nearest multiple of 3 degrees of longitude, UTM
 * by 6-degree zone, and MGRS through the UTM choice.
 */
using System;
using CityGmlParser.Essentials.Geography.Geodesy.Core.GeoCoordinateStandards;
using CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public sealed class CoordinateSystemWGS84 : CoordinateSystemAbstract
    {
        public static readonly CoordinateSystemWGS84 Instance = new CoordinateSystemWGS84();

        private CoordinateSystemWGS84() : base("CoordinateSystemWGS84")
        {
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystem3857 targetCoordinateSystem)
        {
            // Spherical Mercator with radius 6378137: x = R times longitude in radians. Since
            // 3189068.5 is R / 2, y = R/2 * ln((1 + sin φ)/(1 − sin φ)), which equals R *
            // ln(tan(π/4 + φ/2)). At latitude 0, y is 0, and at ±90 the logarithm diverges.
            var tmpX = p.X*MathTopology.DEG_TO_RAD;
            var x = 6378137.0*(tmpX);
            var tmpY = p.Z*MathTopology.DEG_TO_RAD;
            var y = 3189068.5*Math.Log((1.0 + Math.Sin(tmpY))/(1.0 - Math.Sin(tmpY)));
            return new Point3D(x, p.Y, y);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemTM targetCoordinateSystem)
        {
            var result = p;
            // Forward projection about the target's central meridian; X and Z become the easting
            // and northing, and Y is left as it was.
            targetCoordinateSystem.MercatorProjection.ToMercator(p.X, p.Z, targetCoordinateSystem.CentralMeridian, out result.X, out result.Z);
            return result;
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem)
        {
            var result = p;
            // Zone * 6 - 183 is the zone's central meridian; for example, zone 31 gives 3 degrees.
            targetCoordinateSystem.MercatorProjection.ToMercator(p.X, p.Z, targetCoordinateSystem.Zone*6-183, out result.X, out result.Z);
            return result;
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemED50 targetCoordinateSystem)
        {
            return CoordinateSystemED50.FromWGS84(p);
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem)
        {
            HemisphereType hemisphere;
            int zone;
            double squareEasting, squareNorthing;
            // Offsets of 0, 0 give the square's own position: the call returns its hemisphere, UTM
            // zone, easting and northing. These are subtracted from the point's UTM position to
            // leave coordinates within the square.
            MilitaryGridReferenceSystem.Convert(targetCoordinateSystem.Zone, targetCoordinateSystem.Band, targetCoordinateSystem.E100k, targetCoordinateSystem.N100k, 0, 0,
                out hemisphere, out zone, out squareEasting, out squareNorthing);
            var utm = ConvertTo(p, CoordinateSystemUTM.GetInstanceByZone(hemisphere, zone));
            return new Point3D(utm.X - squareEasting, p.Y, utm.Z - squareNorthing);
        }

        /// <summary>
        /// Identity, since the point is already in WGS84.
        /// </summary>
        public override Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 targetCoordinateSystem)
        {
            return p;
        }

        public override CoordinateSystemMarkerAbstract Marker
        {
            get { return CoordinateSystemMarkerWGS84.Instance; }
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, CoordinateSystem3857.Instance), CoordinateSystem3857.Instance);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, CoordinateSystemED50.Instance), CoordinateSystemED50.Instance);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker)
        {
            // Latitude exactly 0 counts as northern here. The central meridian is longitude / 3
            // rounded to an integer and multiplied by 3; for example, 29.4 gives 9.8, then 10,
            // then 30.
            var hemisphere = p.Z >= 0 ? HemisphereType.Northern : HemisphereType.Southern;
            var centralMeridian = (p.X/3d).RoundToInt32()*3;
            var coordinateSystemTM = CoordinateSystemTM.GetInstanceByCentralMeridian(hemisphere, centralMeridian);
            var result = new Coordinate3D(p, coordinateSystemTM);
            coordinateSystemTM.MercatorProjection.ToMercator(p.X, p.Z, coordinateSystemTM.CentralMeridian, out result.Point.X, out result.Point.Z);
            return result;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker)
        {
            // Zone = 1 + truncated (longitude + 180) / 6; for example, 29 gives 209 / 6 = 34.8,
            // then 34 + 1 = 35, centred on 27. Latitude exactly 0 falls to the southern system
            // here, whereas the TM marker path uses >= 0.
            var zone = (1 + (int)((p.X + 180)/6));
            var hemisphere = p.Z > 0 ? HemisphereType.Northern : HemisphereType.Southern;
            var coordinateSystemUTM = CoordinateSystemUTM.GetInstanceByZone(hemisphere, zone);
            var result = new Coordinate3D(coordinateSystemUTM);
            result.Point.Y = p.Y;
            coordinateSystemUTM.MercatorProjection.ToMercator(p.X, p.Z, (zone)*6-183, out result.Point.X, out result.Point.Z);
            return result;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker)
        {
            return new Coordinate3D(p, this);
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker)
        {
            // The UTM marker conversion above always returns a CoordinateSystemUTM, so the cast
            // yields its zone; that zone, the WGS84 point and its UTM position together drive the
            // grid lookup.
            var tmp = ConvertTo(p, CoordinateSystemMarkerUTM.Instance);
            int zone = (tmp.CoordinateSystem as CoordinateSystemUTM).Zone;
            char letter1, letter2, letter3;
            double easting, northing;
            MilitaryGridReferenceSystem.Convert(zone, p, tmp.Point, out letter1, out letter2, out letter3, out easting, out northing);
            return new Coordinate3D(new Point3D(easting, p.Y, northing),
                CoordinateSystemMGRS.GetInstanceByZoneBandE100kN100k(zone, letter1, letter2, letter3));
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem)
        {
            return ConvertTo(p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem)-targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker)
        {
            return new Coordinate3D(ConvertTo(p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem) - targetCoordinateSystemMarker.Origin, targetCoordinateSystemMarker.RenderSpaceCoordinateSystem);
        }

        public override int EPSGCode
        {
            get { return 4326; }
        }
    }
}
