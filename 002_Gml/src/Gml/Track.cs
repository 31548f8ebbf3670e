namespace Gml
{
	#region Track

	/// <summary>
	/// This class represents the Track CityGML transportation entity type.
	/// </summary>
	public sealed class Track : TransportationComplex
	{
		/// <summary>
		/// Adds no properties of its own; all of them come from TransportationComplex.
		/// </summary>
		public Track(IGmlDocument ownerDocument)
			: base(ownerDocument)
		{
		}
	}

	#endregion
}
