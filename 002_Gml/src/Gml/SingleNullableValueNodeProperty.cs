/*
 * An optional single element holding a value type, used for counts, areas and heights in the
 * building classes. Conversion between the node and the value goes through the INodeParser given
 * at construction, and its exceptions are not caught here.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class SingleNullableValueNodeProperty<T>
        :
        AbstractSingleNullableValueNodeProperty<T> where T : struct
    {
        public readonly INodeParser<T> Parser;

        public SingleNullableValueNodeProperty(
            IGmlDocument ownerDocument,
            T? defaultValue,
            INodeParser<T> parser,
            XmlNameSpace gmlNameSpace,
            string gmlLocalName) : base(
            ownerDocument,
            defaultValue,
            gmlNameSpace,
            gmlLocalName)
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
