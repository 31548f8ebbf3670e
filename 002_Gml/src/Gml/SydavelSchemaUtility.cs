/*
 * Holds the "sydavel" XML namespace shared by the building and storey classes.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class SydavelSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("sydavel", "http://cbs.sydavel.gov.tr/3d/schema/1.0");
    }
}
