/*
 * Supplies the shared tun-prefixed XmlNameSpace that the tunnel classes pass to their bases.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml {
  public sealed class TunnelSchemaUtility {
    public static readonly XmlNameSpace NameSpace = new XmlNameSpace(
      "tun", "http://www.opengis.net/citygml/tunnel/2.0");
  }
}
