/*
 * A TransportationComplex with no properties of its own.
 */
namespace Gml
{
	#region Square

	public sealed class Square : TransportationComplex
	{
		public Square(IGmlDocument ownerDocument)
			: base(ownerDocument)
		{
		}
	}

	#endregion
}
