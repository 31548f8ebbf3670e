using Gml.Visualization;

namespace Gml
{
	#region AuxiliaryTrafficArea

	/// <summary>
	/// Represents an AuxiliaryTrafficArea CityGML entity type for the transportation schema which further implements the AbstractTransportationObject class. 
	/// This CityGML entity represents differently used areas of a transportation object (square, road, or track) where no traffic is performed.
	/// This relates to type "AuxiliaryTrafficAreaType" in CityGML 2.0 specification, chapter 10.3.4. (page 94).
	/// </summary>
	public sealed class AuxiliaryTrafficArea : AbstractTransportationObject
	{
		#region AuxiliaryTrafficArea's own properties

		/// <summary>
		/// Function can hold several values, while SurfaceMaterial holds a single one.
		/// </summary>
		public readonly MultipleStringValueNodeProperty Function;
		public readonly SingleStringValueNodeProperty SurfaceMaterial;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

		#endregion

		/// <summary>
		/// The string names given below are XML element names. They must match the schema's
		/// spelling exactly for the properties to bind.
		/// </summary>
		public AuxiliaryTrafficArea(IGmlDocument ownerDocument)
			: base(ownerDocument, TransportationSchemaUtility.NameSpace)
		{
			DefineProperty((Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function")));
			DefineProperty((SurfaceMaterial = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "surfaceMaterial")));
			// Each geometry is tagged with its own LodMask, so a request for one level reaches
			// only that surface. This type has no LOD0 or LOD1 geometry.
			DefineProperty((Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode)));
		}
	}

	#endregion
}
