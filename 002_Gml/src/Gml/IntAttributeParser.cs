using System.Globalization;

namespace Gml
{
	#region IntAttributeParser

	/// <summary> 
	/// A generic attribute parser. 
	/// A generic attribute of this type can have values of the basic type long. 
	/// </summary>
	public sealed class IntAttributeParser : AbstractGenericAttributeParser<IntAttribute, long>
	{
		#region Singleton

		public static readonly IntAttributeParser Instance = new IntAttributeParser();

		private IntAttributeParser()
		{
		}

		#endregion

		#region AbstractGenericAttribute implementation

		protected override IntAttribute CreateAttribute(string attributeName, string attributeValueAsString)
		{
			// The text must be a plain integer. For example, "1.5" throws FormatException, and
			// values outside the long range throw OverflowException.
			return new IntAttribute(attributeName, long.Parse(attributeValueAsString, CultureInfo.InvariantCulture));
		}

		protected override string ToString(long attributeValue)
		{
			// Invariant culture keeps the output in the same form that CreateAttribute parses.
			return attributeValue.ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}

	#endregion
}
