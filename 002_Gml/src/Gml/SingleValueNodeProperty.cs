/*
 * A single element holding a non-nullable value of type T, with a default supplied at
 * construction; reading and writing the node are delegated to the INodeParser.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class SingleValueNodeProperty<T> : AbstractSingleValueNodeProperty<T>
    {
        public readonly INodeParser<T> Parser;

        public SingleValueNodeProperty(IGmlDocument ownerDocument, T defaultValue, INodeParser<T> parser, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, defaultValue, gmlNameSpace, gmlLocalName)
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
