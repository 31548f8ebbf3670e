/*
 * Holds the "app" XML namespace that the appearance classes pass to their base constructors.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class AppearanceSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("app", "http://www.opengis.net/citygml/appearance/2.0");
    }
}
