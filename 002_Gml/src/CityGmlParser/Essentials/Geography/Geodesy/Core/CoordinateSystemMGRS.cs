namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using CityGmlParser.Essentials.Mathematics.Topology.Core;

    using Point3D = CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D;

    /// <summary>
    /// There is one instance per grid square, and the X and Z of a point are given relative to that
    /// square. Every conversion except the one to itself resolves the square to UTM first.
    /// </summary>
    public sealed class CoordinateSystemMGRS : CoordinateSystemAbstract
    {
        public readonly int Zone;
        public readonly char Band;
        public readonly char E100k;
        public readonly char N100k;

        /// <summary>
        /// The cache is keyed by zone, band and both square letters, so equal arguments always
        /// yield the same object. This lets systems be compared by reference.
        /// </summary>
        private static Dictionary<string, CoordinateSystemMGRS> instances = new Dictionary<string, CoordinateSystemMGRS>();

        /// <summary>
        /// Use this method instead of a constructor, which is private. For example, zone 32, band
        /// 'U' and letters 'N' and 'V' give the key "32#U#N#V".
        /// </summary>
        public static CoordinateSystemMGRS GetInstanceByZoneBandE100kN100k( int zone, char band, char e100k, char n100k )
        {
            CoordinateSystemMGRS result = null;

            string key = zone.ToString() + "#" + band.ToString() + "#" + e100k.ToString() + "#" + n100k.ToString();

            if( !instances.TryGetValue( key, out result ) )
            {
                instances[key] = result = new CoordinateSystemMGRS( zone, band, e100k, n100k );
            }

            return result;
        }

        /// <summary>
        /// The base name carries all four square values, so squares also differ in name.
        /// </summary>
        private CoordinateSystemMGRS( int zone, char band, char e100k, char n100k )
            : base( "CoordinateSystemMGRS" + "#" + zone.ToString() + "#" + band.ToString() + "#" + e100k.ToString() + "#" + n100k.ToString() )
        {
            Zone = zone;
            Band = band;
            E100k = e100k;
            N100k = n100k;
        }

        /// <summary>
        /// Will return an intance of the CoordinateSystemMarkerMGRS
        /// </summary>
        public override CoordinateSystemMarkerAbstract Marker
        {
            get
            {
                // All squares share one marker, so the marker alone does not identify the square.
                return CoordinateSystemMarkerMGRS.Instance;
            }
        }

        /// <summary>
        /// This overload, like every overload below that is not to UTM or render space, resolves
        /// the square to UTM and lets that UTM system finish the conversion.
        /// </summary>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemTM targetCoordinateSystem )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemWGS84 targetCoordinateSystem )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemMGRS targetCoordinateSystem )
        {
            return p;
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker )
        {
            int zone;
            double easting, northing;
            HemisphereType hemispherType;

            // The square values and p.X and p.Z go into the grid conversion, which also yields the
            // hemisphere and zone. Y is not part of it and is copied unchanged. The resulting UTM
            // system therefore differs per zone and hemisphere.
            Essentials.Geography.Geodesy.Core.GeoCoordinateStandards.MilitaryGridReferenceSystem
                  .Convert(
                        Zone,
                        Band,
                        E100k,
                        N100k,
                        p.X,
                        p.Z,
                        out hemispherType,
                        out zone,
                        out easting,
                        out northing );

            // Construct the new point
            return new Coordinate3D( easting, p.Y, northing, CoordinateSystemUTM.GetInstanceByZone( hemispherType, zone ) );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystemMarker );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemUTM targetCoordinateSystem )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystemED50 targetCoordinateSystem )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystem );
        }

        public override Point3D ConvertTo( Point3D p, CoordinateSystem3857 targetCoordinateSystem )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystem );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker )
        {
            Coordinate3D source = ConvertTo( p, CoordinateSystemMarkerUTM.Instance );
            return source.CoordinateSystem.ConvertTo( source.Point, targetCoordinateSystemMarker );
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystem"></param>
        /// <returns></returns>
        public override Point3D ConvertTo( Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem )
        {
            // RenderSpace operations, math done in world space
            return base.ConvertTo( p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem ) - targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        /// <summary>
        /// Will convert the source coordinate ( this ) to the target coordinate
        /// </summary>
        /// <param name="p"></param>
        /// <param name="targetCoordinateSystemMarker"></param>
        /// <returns></returns>
        public override Coordinate3D ConvertTo( Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker )
        {
            // RenderSpace operations, math done in world space
            return new Coordinate3D(
                       base.ConvertTo( p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem ) - targetCoordinateSystemMarker.Origin,
                       targetCoordinateSystemMarker.RenderSpaceCoordinateSystem ); // Wrap the result with the render space coordinate system ( target )
        }

        /// <summary>
        /// MGRS squares have no EPSG code.
        /// </summary>
        public override int EPSGCode => -1;
    }
}
