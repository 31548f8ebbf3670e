/*
 * Converts 32-bit integers to and from strings, element text and attribute values with the
 * invariant culture. int.Parse throws FormatException on text such as "1.0" or empty text, and
 * OverflowException outside the Int32 range, for example "2147483648".
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;
    public sealed class Int32Parser : INodeParser<int>, IAttributeParser<int> {
        public static readonly Int32Parser Instance = new Int32Parser ();

        private Int32Parser () {
        }

        public string ToString (int value) => value.ToString (CultureInfo.InvariantCulture);

        public int FromString (string s) => int.Parse (s, CultureInfo.InvariantCulture);

        public int FromNode (XmlNode node) => int.Parse (node.InnerText, CultureInfo.InvariantCulture);

        public void ToNode (XmlNode node, int value) => node.InnerText = value.ToString (CultureInfo.InvariantCulture);

        public void ToNodeAttribute (XmlAttribute attribute, int value) => attribute.Value = value.ToString (CultureInfo.InvariantCulture);

        public int FromNodeAttribute (XmlAttribute attribute) => int.Parse (attribute.Value, CultureInfo.InvariantCulture);
    }
}
