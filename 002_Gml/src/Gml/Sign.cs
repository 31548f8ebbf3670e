/*
 * Represents a sign as one of three shared instances and maps it to and from an XML attribute
 * through its symbol.
 */
using System.Xml;

namespace Gml
{
    public sealed class Sign
    {
        public readonly string Symbol;

        public static Sign GetSignOrUnknownSignBySymbol(string symbol)
        {
            // Only an exact + or - matches; any other text, including null, maps to Unknown, which
            // is written back as ?.
            return symbol == "+" ? Sign.Positive : (symbol == "-" ? Negative : Sign.Unknown);
        }
        /// <summary>
        /// The private constructor keeps the three static instances as the only Sign objects, so
        /// signs can be compared by reference.
        /// </summary>
        private Sign(string symbol)
        {
            Symbol = symbol;
        }

        public static readonly Sign Unknown = new Sign("?");
        public static readonly Sign Positive = new Sign("+");
        public static readonly Sign Negative = new Sign("-");
    }
    public sealed class SignParser : IAttributeParser<Sign>
    {
        public static readonly SignParser Instance = new SignParser();

        private SignParser()
        {
        }

        public void ToNodeAttribute(XmlAttribute attribute, Sign value)
        {
            attribute.Value = value.Symbol;
        }

        public Sign FromNodeAttribute(XmlAttribute attribute)
        {
            return Sign.GetSignOrUnknownSignBySymbol(attribute.Value);
        }
    }
}
