/*
 * Holds the city furniture namespace, prefix frn, which CityFurniture passes to its base.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class CityFurnitureSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("frn", "http://www.opengis.net/citygml/cityfurniture/2.0");
    }
}
