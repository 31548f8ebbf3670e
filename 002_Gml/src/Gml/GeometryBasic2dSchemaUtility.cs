/*
 * Basic 2d geometry namespace, aliased to the base GML namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class GeometryBasic2dSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = GmlBaseSchemaUtility.NameSpace;
    }
}
