/*
 * A repeated string element whose values are the raw inner text of each node, read and written
 * unchanged with no trimming or parsing.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class MultipleStringValueNodeProperty : AbstractMultipleValueNodeProperty<string>
    {
        public MultipleStringValueNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName)
        {
        }

        protected override string ParseFromNode(XmlNode node)
        {
            return node.InnerText;
        }

        protected override void WriteToNode(XmlNode node, string value)
        {
            // Setting InnerText replaces any existing child content of the node.
            node.InnerText = value;
        }
    }
}
