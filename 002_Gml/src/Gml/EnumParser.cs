/*
 * Maps values of T to their enum names and back with Enum.Parse, which matches case-sensitively.
 * Unlike the other parsers it has no attribute conversion. A T that is not an enum only fails when
 * parsing.
 */
namespace Gml {
    using System.Xml;

    public sealed class EnumParser<T> : INodeParser<T> {
        public static readonly EnumParser<T> Instance = new EnumParser<T> ();

        private EnumParser () {
        }

        public string ToString (T value) => value.ToString ();

        /// <summary>
        /// Enum.Parse also accepts a numeric string such as "2", even if no member has that value.
        /// </summary>
        public T FromString (string s) => (T)System.Enum.Parse (typeof (T), s);

        public T FromNode (XmlNode node) => (T)System.Enum.Parse (typeof (T), node.InnerText);

        public void ToNode (XmlNode node, T value) => node.InnerText = value.ToString ();
    }
}
