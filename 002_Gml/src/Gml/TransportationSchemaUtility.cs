using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	#region TransportationSchemaUtility

	/// <summary>
	/// Represents the transportation schema's utility functions collection.
	/// </summary>
	public sealed class TransportationSchemaUtility
	{
		#region TransportationSchemaUtility's own properties

		/// <summary>
		/// Gets XmlNameSpace instance which represents Transportation schema's metadata
		/// </summary>
		public static readonly XmlNameSpace NameSpace = new XmlNameSpace("tran", "http://www.opengis.net/citygml/transportation/2.0");

		#endregion
	}

	#endregion
}
