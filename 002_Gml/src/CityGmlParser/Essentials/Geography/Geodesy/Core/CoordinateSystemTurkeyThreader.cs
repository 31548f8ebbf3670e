/*
 * Represents named coordinate systems without a geodetic definition, caching one instance per name
 * in a static dictionary that fills on first request for each name. Their only working conversions
 * are into render space, where the point is expressed in the render-space marker's world-space
 * system and then has the marker's origin subtracted. Every conversion to a geodetic system or
 * marker throws NotSupportedException carrying the system's name.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public class CoordinateSystemTurkeyThreader : CoordinateSystemAbstract
    {
        public readonly string ThreaderName;

        /// <summary>
        /// Only GetInstanceByThreaderName adds entries and nothing removes them, so a name keeps
        /// mapping to the same instance for as long as the program runs.
        /// </summary>
        private static Dictionary<string, CoordinateSystemTurkeyThreader> instances = new Dictionary<string, CoordinateSystemTurkeyThreader>();

        /// <summary>
        /// Looks the name up first and creates and stores a system only on a miss, so repeated
        /// calls with equal strings return the same object. A null name makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        public static CoordinateSystemTurkeyThreader GetInstanceByThreaderName(string threaderName)
        {
            CoordinateSystemTurkeyThreader instance;
            if (!instances.TryGetValue(threaderName, out instance))
            {
                instance = new CoordinateSystemTurkeyThreader(threaderName);
                instances.Add(threaderName, instance);
            }
            return instance;
        }

        /// <summary>
        /// Private so that every instance passes through the cache; the base name is
        /// CoordinateSystemTurkeyThreader# followed by the threader name.
        /// </summary>
        private CoordinateSystemTurkeyThreader(string threaderName)
            : base("CoordinateSystemTurkeyThreader#" + threaderName)
        {
            ThreaderName = threaderName;
        }

        public override CoordinateSystemMarkerAbstract Marker
        {
            get { return CoordinateSystemMarkerTurkeyThreader.Instance; }
        }

        public override Point3D ConvertTo(Point3D p, CoordinateSystemRenderSpace targetCoordinateSystem)
        {
            // The result is relative to the render-space origin: the point is first expressed in
            // the marker's world-space system, and that marker's origin is then subtracted.
            return ConvertTo(p, targetCoordinateSystem.MarkerRenderSpace.WorldSpaceCoordinateSystem)-targetCoordinateSystem.MarkerRenderSpace.Origin;
        }

        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerRenderSpace targetCoordinateSystemMarker)
        {
            // Same two steps as the point overload above, with the result wrapped together with
            // the marker's render-space system.
            return new Coordinate3D(ConvertTo(p, targetCoordinateSystemMarker.WorldSpaceCoordinateSystem) - targetCoordinateSystemMarker.Origin, targetCoordinateSystemMarker.RenderSpaceCoordinateSystem);
        }

        // The threader systems carry no geodetic definition, so they convert to no other system.
        private NotSupportedException NoConversion() => new NotSupportedException(WKT + " has no conversion to other coordinate systems.");

        public override Point3D ConvertTo(Point3D p, CoordinateSystem3857 targetCoordinateSystem) => throw NoConversion();
        public override Point3D ConvertTo(Point3D p, CoordinateSystemED50 targetCoordinateSystem) => throw NoConversion();
        public override Point3D ConvertTo(Point3D p, CoordinateSystemTM targetCoordinateSystem) => throw NoConversion();
        public override Point3D ConvertTo(Point3D p, CoordinateSystemUTM targetCoordinateSystem) => throw NoConversion();
        public override Point3D ConvertTo(Point3D p, CoordinateSystemWGS84 targetCoordinateSystem) => throw NoConversion();
        public override Point3D ConvertTo(Point3D p, CoordinateSystemMGRS targetCoordinateSystem) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarker3857 targetCoordinateSystemMarker) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerED50 targetCoordinateSystemMarker) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerTM targetCoordinateSystemMarker) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerUTM targetCoordinateSystemMarker) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerWGS84 targetCoordinateSystemMarker) => throw NoConversion();
        public override Coordinate3D ConvertTo(Point3D p, CoordinateSystemMarkerMGRS targetCoordinateSystemMarker) => throw NoConversion();

        /// <summary>
        /// Returns -1 rather than throwing, so callers can query the code freely, unlike
        /// CoordinateSystemTM, which throws for meridians it cannot map.
        /// </summary>
        public override int EPSGCode => -1;
    }
}
