/*
 * Converts unsigned 32-bit integers to and from node text, attribute values and plain strings,
 * always using invariant culture so output has no group separators. One shared instance is exposed
 * through Instance.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System;
using System.Globalization;
using System.Xml;

namespace Gml
{
    public sealed class UInt32Parser : INodeParser<UInt32>, IAttributeParser<UInt32>
    {
        private UInt32Parser() { }
        public string ToString(UInt32 value) { return value.ToString(CultureInfo.InvariantCulture); }
        public UInt32 FromString(string s) { return UInt32.Parse(s, CultureInfo.InvariantCulture); }
        /// <summary>
        /// UInt32.Parse throws on empty text, on a minus sign for nonzero values, and on values
        /// above 4294967295. For example, "4294967296" overflows.
        /// </summary>
        public UInt32 FromNode(XmlNode node) { return UInt32.Parse(node.InnerText, CultureInfo.InvariantCulture); }
        public void ToNode(XmlNode node, UInt32 value) { node.InnerText = value.ToString(CultureInfo.InvariantCulture); }

        public void ToNodeAttribute(XmlAttribute attribute, UInt32 value) { attribute.Value = value.ToString(CultureInfo.InvariantCulture); }

        public UInt32 FromNodeAttribute(XmlAttribute attribute) { return UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture); }
        public static readonly UInt32Parser Instance = new UInt32Parser();
    }
}
