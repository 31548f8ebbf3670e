/*
 * Supplies the shared wtr-prefixed XmlNameSpace used by WaterBody and its boundary surface
 * classes.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml {
  public sealed class WaterBodySchemaUtility {
    public static readonly XmlNameSpace NameSpace = new XmlNameSpace(
      "wtr", "http://www.opengis.net/citygml/waterbody/2.0");
  }
}
