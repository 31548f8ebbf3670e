/*
 * Holds the building namespace, prefix bldg, used for the building element names and passed to the
 * building constructors.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    // http://schemas.opengis.net/citygml/building/2.0/building.xsd
    public sealed class BuildingSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("bldg", "http://www.opengis.net/citygml/building/2.0");
    }
}
