namespace Gml
{
	#region IntAttribute

	/// <summary>
	/// Represents an IntAttribute Generics Schema entity type for the Generics schema. IntAttribute class is used to store int based values.
	/// This relates to type "_IntGenericAttribute" in CityGML 2.0 specification, chapter 10.10.3. (page 98).
	/// </summary>
	public sealed class IntAttribute : AbstractGenericAttribute<long>
	{
		/// <summary>
		/// The value is stored as long, so numbers beyond the int range are kept.
		/// </summary>
		public IntAttribute(string name, long value)
			: base(name, value)
		{
		}
	}

	#endregion
}
