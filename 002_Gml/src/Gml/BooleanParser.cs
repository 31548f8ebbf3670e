/*
 * Converts booleans to and from strings, element text and attribute values using bool.Parse and
 * bool.ToString. Output is "True" or "False". Input accepts those words in any letter case, while
 * text such as "1" or "yes" throws FormatException.
 */
namespace Gml {
    using System.Xml;

    public sealed class BooleanParser : INodeParser<bool>, IAttributeParser<bool> {
        /// <summary>
        /// One stateless shared instance; the private constructor keeps callers from creating
        /// others.
        /// </summary>
        public static readonly BooleanParser Instance = new BooleanParser ();

        private BooleanParser () {
        }

        public string ToString (bool value) => value.ToString ();

        public bool FromString (string s) => bool.Parse (s);

        public bool FromNode (XmlNode node) => bool.Parse (node.InnerText);

        public void ToNode (XmlNode node, bool value) => node.InnerText = value.ToString ();

        public void ToNodeAttribute (XmlAttribute attribute, bool value) => attribute.Value = value.ToString ();

        public bool FromNodeAttribute (XmlAttribute attribute) => bool.Parse (attribute.Value);
    }
}
