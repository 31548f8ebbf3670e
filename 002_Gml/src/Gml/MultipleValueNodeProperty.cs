/*
 * A repeated element whose values are converted by the INodeParser given at construction. List
 * handling stays in the abstract base; only the conversion of one node to and from T happens here.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class MultipleValueNodeProperty<T> : AbstractMultipleValueNodeProperty<T>
    {
        public readonly INodeParser<T> Parser;

        public MultipleValueNodeProperty(IGmlDocument ownerDocument, INodeParser<T> parser, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName)
        {
            Parser = parser;
        }

        protected override T ParseFromNode(XmlNode node)
        {
            return Parser.FromNode(node);
        }

        protected override void WriteToNode(XmlNode node, T value)
        {
            Parser.ToNode(node, value);
        }
    }
}
