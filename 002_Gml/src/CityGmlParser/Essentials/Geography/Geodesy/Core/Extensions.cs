/*
 * Maps a hemisphere to the one-letter tag that TM and UTM system names end with: Northern gives N,
 * and any other value gives S.
 */
using CityGmlParser.Essentials.Geography.Geodesy.Core.MapProjections;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    public static class Extensions
    {
        public static string ToWkt(this HemisphereType hemisphereType)
        {
            return hemisphereType == HemisphereType.Northern ? "N" : "S";
        }
    }
}
