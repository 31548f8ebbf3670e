/*
 * Basic 0d/1d geometry namespace, aliased to the base GML namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class GeometryBasic0d1dSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = GmlBaseSchemaUtility.NameSpace;
    }
}
