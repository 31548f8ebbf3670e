/*
 * Models a traffic area of a transportation object. The constructor passes the transportation
 * namespace to the base and registers usage, function and surface material strings, plus
 * multi-surface geometry for levels of detail 2 to 4.
 */
using Gml.Visualization;

namespace Gml
{
	#region TrafficArea

	/// <summary>
	/// This class represents the TrafficArea CityGML transportation entity type.
	/// </summary>
	public sealed class TrafficArea : AbstractTransportationObject
	{
		#region TrafficArea's own properties

		/// <summary>
		/// Usage and Function may each hold several strings, while SurfaceMaterial holds one.
		/// </summary>
		public readonly MultipleStringValueNodeProperty Usage;
		public readonly MultipleStringValueNodeProperty Function;
		public readonly SingleStringValueNodeProperty SurfaceMaterial;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

		#endregion

		/// <summary>
		/// The readonly fields are set inside each DefineProperty call and nowhere else.
		/// </summary>
		public TrafficArea(IGmlDocument ownerDocument)
			: base(ownerDocument, TransportationSchemaUtility.NameSpace)
		{
			DefineProperty((Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage")));
			DefineProperty((Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function")));
			DefineProperty((SurfaceMaterial = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "surfaceMaterial")));
			// No level 0 or 1 slot is defined here, so geometry slots exist only for LodMask.Lod2
			// through Lod4, each marked AddNode for visualization.
			DefineProperty((Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode)));
		}
	}

	#endregion
}
