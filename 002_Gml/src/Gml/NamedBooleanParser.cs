/*
 * Converts booleans using a fixed pair of words. The only instance uses lower-case "true" and
 * "false", so its output is lower case, unlike BooleanParser. Reading compares case-insensitively
 * against the true word, then the false word. Anything else goes to bool.Parse, which throws
 * FormatException for text such as "yes".
 */
namespace Gml {
    using System.Xml;

    public sealed class NamedBooleanParser : INodeParser<bool>, IAttributeParser<bool> {
        public static readonly NamedBooleanParser true_false_Instance = new NamedBooleanParser ("false", "true");

        /// <summary>
        /// Set once in the constructor; ToString and FromString both read these words.
        /// </summary>
        private readonly string FalseString, TrueString;

        private NamedBooleanParser (string falseString, string trueString) {
            FalseString = falseString;
            TrueString = trueString;
        }

        public string ToString (bool value) => value ? TrueString : FalseString;

        /// <summary>
        /// The bool.Parse fallback still accepts text with surrounding spaces, such as " true ",
        /// which both comparisons reject. A null string matches neither word and reaches
        /// bool.Parse, which throws ArgumentNullException.
        /// </summary>
        public bool FromString (string s) {
            if (string.Compare (s, TrueString, true) == 0) {
                return true;
            }
            else if (string.Compare (s, FalseString, true) == 0) {
                return false;
            }
            else {
                return bool.Parse (s);
            }    
        }

        public bool FromNode (XmlNode node) => FromString (node.InnerText);

        public void ToNode (XmlNode node, bool value) => node.InnerText = ToString (value);

        public void ToNodeAttribute (XmlAttribute attribute, bool value) => attribute.Value = ToString (value);

        public bool FromNodeAttribute (XmlAttribute attribute) => FromString (attribute.Value);
    }
}
