using Gml.Visualization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	/// <summary>
	/// Base for every geometry type. It adds the srsName and srsDimension attributes to the
	/// AbstractGML properties.
	/// </summary>
	public abstract class AbstractGeometry : AbstractGML
	{//---
		#region Remarks
		
		// layer
		// We shall not include layer information in this draft.
		// It is marked as deprecated and will be removed from the standard.
		// There could be many overlays of multiple features and it is possible
		// to make queries against more than one feature.
		// locator where is it this version???
		// This property has been made obsolete for PDAM1 of GML3.2.
		// location is no more available in gml 3.0.0

		#endregion

		#region Properties

		public readonly ValueAttributeProperty<string> SrsName;
		/// <summary>
		/// Nullable, so an absent srsDimension attribute stays distinct from a dimension of 0.
		/// </summary>
		public readonly NullableValueAttributeProperty<uint> SrsDimension;

		#endregion
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		#region AbstractGeometry

		public AbstractGeometry( IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace)
		{
			// Both attributes are registered under XmlNameSpace.Empty rather than gmlNameSpace.
			// Both default to null, so nothing is assumed until a value is parsed.
			this.DefineProperty(SrsName = new ValueAttributeProperty<string>(OwnerDocument, default(string),StringParser.Instance, XmlNameSpace.Empty, "srsName"));
			this.DefineProperty(SrsDimension = new NullableValueAttributeProperty<uint>(OwnerDocument, default(uint?), UInt32Parser.Instance, XmlNameSpace.Empty, "srsDimension"));
		}
		#endregion
		//-------------------------------------------------------------------------
	}
}
