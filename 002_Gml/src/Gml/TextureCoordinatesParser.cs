/*
 * Converts TextureCoordinates to and from XML. The reference goes in a ring attribute, and
 * Point2DArrayParser reads or writes the UV points on the same node. Callers use the shared
 * Instance.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class TextureCoordinatesParser : INodeParser<TextureCoordinates>
    {
        public static readonly TextureCoordinatesParser Instance = new TextureCoordinatesParser();

        private TextureCoordinatesParser()
        {
        }

        public void ToNode(XmlNode node, TextureCoordinates value)
        {
            node.CreateAndAppendAttribute(XmlNameSpace.Empty, "ring", value.Ring);
            Point2DArrayParser.Instance.ToNode(node, value.UV);
        }

        public TextureCoordinates FromNode(XmlNode node)
        {
            // A node without a ring attribute makes the indexer return null, and the Value access
            // then throws.
            return new TextureCoordinates(node.Attributes["ring"].Value, Point2DArrayParser.Instance.FromNode(node));
        }
    }
}
