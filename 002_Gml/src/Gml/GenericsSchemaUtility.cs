using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	#region GenericsSchemaUtility

	/// <summary>
	/// Represents the Generics schema's utility functions collection
	/// </summary>
	public sealed class GenericsSchemaUtility
	{
		#region GenericsSchemaUtility's own properties

		/// <summary>
		/// Gets XmlNameSpace instance which represents Generics schema's metadata
		/// </summary>
		public static readonly XmlNameSpace NameSpace = new XmlNameSpace("gen", "http://www.opengis.net/citygml/generics/2.0");

		#endregion
	}

	#endregion
}
