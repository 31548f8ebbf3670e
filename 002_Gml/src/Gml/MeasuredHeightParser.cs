/*
 * Converts a MeasuredHeight to and from an XML node through one shared instance, with the uom
 * attribute carrying the unit and the node text carrying the number.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using System;
using System.Globalization;
using System.Xml;

namespace Gml {
  public sealed class MeasuredHeightParser : INodeParser<MeasuredHeight> {
    public static readonly MeasuredHeightParser Instance = new MeasuredHeightParser();
    private MeasuredHeightParser() { }
    public MeasuredHeight FromNode(XmlNode node) {
      MeasuredHeight measuredHeight = new MeasuredHeight();
      measuredHeight.Uom = node.Attributes["uom"].Value;
      // The invariant culture reads and writes 12.5 with a dot on any machine locale. A node
      // without uom makes the indexer return null and throws NullReferenceException, and
      // non-numeric text throws FormatException.
      measuredHeight.Value = Double.Parse(node.InnerText, CultureInfo.InvariantCulture);
      return measuredHeight;
    }
    public void ToNode(XmlNode node, MeasuredHeight value) {
      node.CreateAndAppendAttribute("uom", value.Uom);
      node.InnerText = value.Value.ToString(CultureInfo.InvariantCulture);
    }
  }
}
