namespace Gml
{
	#region StringAttributeParser

	/// <summary> 
	/// A generic attribute parser. 
	/// A generic attribute of this type can have values of the basic type string. 
	/// </summary>
	public sealed class StringAttributeParser : AbstractGenericAttributeParser<StringAttribute, string>
	{
		#region Singleton

		public static readonly StringAttributeParser Instance = new StringAttributeParser();

		private StringAttributeParser()
		{
		}

		#endregion

		#region AbstractGenericAttribute implementation

		protected override StringAttribute CreateAttribute(string attributeName, string attributeValueAsString)
		{
			// The text is kept verbatim, so whitespace and empty strings survive unchanged.
			return new StringAttribute(attributeName, attributeValueAsString);
		}

		protected override string ToString(string attributeValue)
		{
			// Returned unchanged, so writing and then reading gives back the same string.
			return attributeValue;
		}

		#endregion
	}

	#endregion
}
