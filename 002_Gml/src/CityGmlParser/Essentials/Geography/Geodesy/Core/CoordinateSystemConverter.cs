/*
 * Holds two static two-level lookup tables of conversion delegates and two private getters that
 * index into them. Each table is keyed first by the source coordinate system and then by a target
 * system or a target marker.
 */
namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    using System.Collections.Generic;

    using CityGmlParser.Essentials.Mathematics.Topology.Core;

    using Point3D = CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D;

    public static class CoordinateSystemConverter
    {
        /// <summary>
        /// Signature for a conversion that maps a point from a source system to a concrete target
        /// system.
        /// </summary>
        public delegate Point3D CoordinateSystemConverterDelegate( Point3D sourcePoint,
                                         CoordinateSystemAbstract sourceCoordinateSystem,
                                         CoordinateSystemAbstract targetCoordinateSystem );

        /// <summary>
        /// Same shape as the delegate above, but the target is given as a marker instead of a
        /// concrete system.
        /// </summary>
        public delegate Point3D CoordinateSystemMarkerConverterDelegate( Point3D sourcePoint,
                                     CoordinateSystemAbstract sourceCoordinateSystem,
                                     CoordinateSystemMarkerAbstract targetCoordinateSystemMarker );

        /// <summary>
        /// The outer key is the source system and the inner key is the target. Each source owns its
        /// own inner dictionary.
        /// </summary>
        private static Dictionary<CoordinateSystemAbstract, Dictionary<CoordinateSystemAbstract, CoordinateSystemConverterDelegate>> coordinateSystemDelegateMap = new Dictionary<CoordinateSystemAbstract, Dictionary<CoordinateSystemAbstract, CoordinateSystemConverterDelegate>>();
        private static Dictionary<CoordinateSystemAbstract, Dictionary<CoordinateSystemMarkerAbstract, CoordinateSystemMarkerConverterDelegate>> coordinateSystemMarkerDelegateMap = new Dictionary<CoordinateSystemAbstract, Dictionary<CoordinateSystemMarkerAbstract, CoordinateSystemMarkerConverterDelegate>>();

        private static CoordinateSystemConverterDelegate GetCoordinateSystemConverterDelegate( CoordinateSystemAbstract source, CoordinateSystemAbstract target )
        {
            // The double indexer throws KeyNotFoundException when either the source or the
            // source-target pair has no entry. There is no fallback route.
            return coordinateSystemDelegateMap[source][target];
        }

        private static CoordinateSystemMarkerConverterDelegate GetCoordinateSystemMarkerConverterDelegate( CoordinateSystemAbstract source, CoordinateSystemMarkerAbstract target )
        {
            // Same lookup rule as above, applied to the marker table.
            return coordinateSystemMarkerDelegateMap[source][target];
        }
    }
}
