/*
 * Geometry complexes namespace, aliased to the base GML namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class GeometryComplexesSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = GmlBaseSchemaUtility.NameSpace;
    }
}
