using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	#region ReliefSchemaUtility

	/// <summary>
	/// Represents the relief schema's utility functions collection. 
	/// The relief schema can be used to represent a (multi-resolution) digital elevation model (DEM), which can be represented as triangulated irregular networks, raster, grid or break line relief representations.
	/// </summary>
	public sealed class ReliefSchemaUtility
	{
		#region ReliefSchemaUtility's own properties

		/// <summary>
		/// Gets XmlNameSpace instance which represents Relief schema's metadata
		/// </summary>
		public static readonly XmlNameSpace NameSpace = new XmlNameSpace("dem", "http://www.opengis.net/citygml/relief/2.0");

		#endregion
	}

	#endregion
}
