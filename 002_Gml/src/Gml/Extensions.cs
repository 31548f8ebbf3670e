/*
 * Combines two point-list serialization methods into the one that describes both.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public static class Extensions
    {
        /// <summary>
        /// Equal inputs or DontCare yield the other value. For example, DontCare combined with a
        /// method gives that method, and two different concrete methods give Mixed.
        /// </summary>
        public static PointListSerializationMethod Sum(this PointListSerializationMethod left, PointListSerializationMethod right) 
        {
            if (left == right) return left;
            //if one is dontcare use the other
            if (left == PointListSerializationMethod.DontCare) return right;
            if (right == PointListSerializationMethod.DontCare) return left;
            //all other options will produce mixed
            return PointListSerializationMethod.Mixed;
        }
    }
}
