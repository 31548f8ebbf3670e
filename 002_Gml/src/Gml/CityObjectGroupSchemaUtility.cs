/*
 * Holds the grp prefix and namespace URI for city object groups, used by CityObjectGroup.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class CityObjectGroupSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("grp", "http://www.opengis.net/citygml/cityobjectgroup/2.0");
        #region Constructors
        public CityObjectGroupSchemaUtility() { }
        #endregion
    }
}
