/*
 * Provides a floating-point generic attribute and its parser. Both directions convert through the
 * invariant culture, so the text uses the same number format on any machine locale.
 */
using Gml.Parsers;
using System.Globalization;

namespace Gml
{
    #region DoubleAttribute
    public sealed class DoubleAttribute : AbstractGenericAttribute<double>
    {
        #region Constructors
        public DoubleAttribute(string name, double value) : base(name, value) { }
        #endregion
    }
    #endregion
    #region DoubleAttributeParser
    public sealed class DoubleAttributeParser : AbstractGenericAttributeParser<DoubleAttribute, double>
    {
        public static readonly DoubleAttributeParser Instance = new DoubleAttributeParser();
        #region Constructors
        private DoubleAttributeParser() { }
        #endregion
        #region Parse
        protected override DoubleAttribute CreateAttribute(string attributeName, string attributeValueAsString)
        {
            // Text such as "12.5" reads as 12.5 on every machine. Non-numeric text throws
            // FormatException and null text throws ArgumentNullException.
            return new DoubleAttribute(attributeName, double.Parse(attributeValueAsString, CultureInfo.InvariantCulture));
        }
        protected override string ToString(double attributeValue)
        {
            // Writes a dot as the decimal separator, matching what the parse side expects.
            return attributeValue.ToString(CultureInfo.InvariantCulture);
        }
        #endregion
    }
    #endregion
}
