namespace Gml
{
	#region Railway

	/// <summary>
	/// Represents a Railway CityGML entity type for the transportation schema which further implements the TransportationComplex class. 
	/// This CityGML entity is used to represent railways like urban uses but as well as railways used for Intercity or nonsuburbal trains as well as others as freight railways.
	/// This relates to type "RailwayType" in CityGML 2.0 specification, chapter 10.4.2. (page 97).
	/// </summary>
	public sealed class Railway : TransportationComplex
	{
		/// <summary>
		/// Adds no properties of its own. Everything it reads comes from TransportationComplex,
		/// which it shares with Road, Square and Track.
		/// </summary>
		public Railway(IGmlDocument ownerDocument)
			: base(ownerDocument)
		{
		}
	}

	#endregion
}
