/*
 * Holds two shared namespaces: the CityGML core schema with prefix core, and the XML Schema
 * instance namespace with prefix xsi.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class CityGmlBaseSchemaUtility
    {
        // http://schemas.opengis.net/citygml/2.0/cityGMLBase.xsd
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("core", "http://www.opengis.net/citygml/2.0");

        // see http://www.schemaregistry.org/?ns=http://www.w3.org/2001/XMLSchema-instance

        public static readonly XmlNameSpace Xsi = new XmlNameSpace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
    }
}
