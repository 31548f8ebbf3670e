/*
 * An optional XML attribute holding a value type. The abstract base manages the nullable value and
 * its default, and each parse or write is handed to the IAttributeParser passed in. Parser
 * exceptions are not caught here.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class NullableValueAttributeProperty<T>
        :
        AbstractNullableValueAttributeProperty<T> where T : struct
    {
        public readonly IAttributeParser<T> Parser;

        public NullableValueAttributeProperty(
            IGmlDocument ownerDocument,
            T? defaultValue,
            IAttributeParser<T> parser,
            XmlNameSpace gmlNameSpace,
            string gmlLocalName)
            :
            base(ownerDocument, defaultValue, gmlNameSpace, gmlLocalName)
        {
            Parser = parser;
        }

        protected override T ParseFromAttribute(XmlAttribute xmlAttribute)
        {
            return Parser.FromNodeAttribute(xmlAttribute);
        }

        protected override void WriteToAttribute(XmlAttribute xmlAttribute, T value)
        {
            Parser.ToNodeAttribute(xmlAttribute, value);
        }
    }
}
