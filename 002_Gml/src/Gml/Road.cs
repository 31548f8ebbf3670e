/*
 * A TransportationComplex that adds nothing beyond its constructor.
 */
namespace Gml
{
	#region Road

	public sealed class Road : TransportationComplex
	{
		public Road(IGmlDocument ownerDocument)
			: base(ownerDocument)
		{
		}
	}

	#endregion
}
