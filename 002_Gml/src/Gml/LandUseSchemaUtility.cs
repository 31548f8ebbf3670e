using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	#region LandUseSchemaUtility

	/// <summary>
	/// Represents the LandUse's Schema utility functions collection. 
	/// LandUse Schema is used to represent parts of the Earth's surface belonging to the same land use class.
	/// </summary>
	public sealed class LandUseSchemaUtility
	{
		#region LandUseSchemaUtility's own properties

		/// <summary>
		/// Gets XmlNameSpace instance which represents LandUse schema's metadata
		/// </summary>
		public static readonly XmlNameSpace NameSpace = new XmlNameSpace("luse", "http://www.opengis.net/citygml/landuse/2.0");

		#endregion
	}

	#endregion
}
