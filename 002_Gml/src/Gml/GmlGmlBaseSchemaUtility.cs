/*
 * Shared gml-prefixed XML namespace used by the base GML properties.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class GmlBaseSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("gml", "http://www.opengis.net/gml");
    }
}
