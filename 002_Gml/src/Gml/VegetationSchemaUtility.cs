/*
 * Supplies the shared veg-prefixed XmlNameSpace that SolitaryVegetationObject passes to its base.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml {
  public sealed class VegetationSchemaUtility {
    public static readonly XmlNameSpace NameSpace = new XmlNameSpace(
      "veg", "http://www.opengis.net/citygml/vegetation/2.0");
  }
}
