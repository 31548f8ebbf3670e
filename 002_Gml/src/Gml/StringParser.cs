/*
 * Passes strings through unchanged, in both node InnerText and attribute Value, using one shared
 * instance.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System.Xml;

namespace Gml
{
    public sealed class StringParser : INodeParser<string>, IAttributeParser<string>
    {
        private StringParser() { }
        /// <summary>
        /// Setting InnerText replaces all existing child content of the node with a single text
        /// node.
        /// </summary>
        public void ToNode(XmlNode node, string value) { node.InnerText = value; }
        public string FromNode(XmlNode node) { return node.InnerText; }

        public string FromNodeAttribute(XmlAttribute attribute) { return attribute.Value; }

        public void ToNodeAttribute(XmlAttribute attribute, string value) { attribute.Value = value; }

        public static readonly StringParser Instance = new StringParser();
    }
}
