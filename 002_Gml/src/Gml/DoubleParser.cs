/*
 * Converts doubles to and from strings, element text and attribute values, always with the
 * invariant culture. A dot is therefore the decimal separator whatever the machine's locale: 1.5
 * is written and read as "1.5", even where the current culture would write "1,5".
 */
namespace Gml {
    using System.Globalization;
    using System.Xml;

    public sealed class DoubleParser : INodeParser<double>, IAttributeParser<double> {
        public static readonly DoubleParser Instance = new DoubleParser ();

        private DoubleParser () {
        }

        public string ToString (double value) => value.ToString (CultureInfo.InvariantCulture);

        /// <summary>
        /// double.Parse throws FormatException on empty or non-numeric text and
        /// ArgumentNullException on null.
        /// </summary>
        public double FromString (string s) => double.Parse (s, CultureInfo.InvariantCulture);

        public double FromNode (XmlNode node) => double.Parse (node.InnerText, CultureInfo.InvariantCulture);

        public void ToNode (XmlNode node, double value) => node.InnerText = value.ToString (CultureInfo.InvariantCulture);

        public void ToNodeAttribute (XmlAttribute attribute, double value) => attribute.Value = value.ToString (CultureInfo.InvariantCulture);

        public double FromNodeAttribute (XmlAttribute attribute) => double.Parse (attribute.Value, CultureInfo.InvariantCulture);
    }
}
