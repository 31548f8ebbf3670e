/*
 * Provides a date generic attribute and its parser. The date stays a string in both directions, so
 * no date format is checked or converted.
 */
using Gml.Parsers;

namespace Gml
{
    #region DateAttribute
    public sealed class DateAttribute : AbstractGenericAttribute<string>
    {
        #region Constructors
        public DateAttribute(string name, string value) : base(name, value) { }
        #endregion
    }
    #endregion
    #region DateAttributeParser
    public sealed class DateAttributeParser : AbstractGenericAttributeParser<DateAttribute, string>
    {
        /// <summary>
        /// Single shared parser; the private constructor stops other code from creating more
        /// instances.
        /// </summary>
        public static readonly DateAttributeParser Instance = new DateAttributeParser();
        #region Constructors
        private DateAttributeParser() { }
        #endregion
        #region Parse
        protected override DateAttribute CreateAttribute(string attributeName, string attributeValueAsString)
        {
            return new DateAttribute(attributeName, attributeValueAsString);
        }
        protected override string ToString(string attributeValue)
        {
            return attributeValue;
        }
        #endregion
    }
    #endregion
}
