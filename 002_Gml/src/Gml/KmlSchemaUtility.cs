/*
 * Holds the shared KML 2.2 namespace, bound to the prefix kml, for KML feature properties.
 */
namespace Gml {
    using CityGmlParser.Standards.W3C.Xml.Core;

    public sealed class KmlSchemaUtility {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace ("kml", @"http://www.opengis.net/kml/2.2");
    }
}
