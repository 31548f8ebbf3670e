namespace Gml
{
	#region StringAttribute

	/// <summary>
	/// Represents a StringAttribute Generics schema entity type for the Generic Schema. 
	/// StringAttribute class is used to store string based values. 
	/// This relates to type "_StringGenericAttribute" in CityGML 2.0 specification, chapter 10.10.2. (page 96).
	/// </summary>
	public sealed class StringAttribute : AbstractGenericAttribute<string>
	{
		/// <summary>
		/// StringAttributeParser passes the element text straight through as this value.
		/// </summary>
		public StringAttribute(string name, string value)
			: base(name, value)
		{
		}
	}

	#endregion
}
