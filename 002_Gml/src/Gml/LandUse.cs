using Gml.Visualization;

namespace Gml
{
	#region LandUse

	/// <summary>
	/// Represents a LandUse CityGML entity type for the LandUse schema which further implements the CityGMLBase class. 
	/// It contains land use information, whereas different terrestrial uses can be distinguished according to the nomenclature for landuse statistics of the European Union. 
	/// This CityGML entity is used to represent areas with same land use characteristics.
	/// </summary>
	public sealed class LandUse : AbstractCityObject
	{
		#region LandUse's own properties

		/// <summary>
		/// Function and usage may each hold several values, while class holds a single one.
		/// </summary>
		public readonly MultipleStringValueNodeProperty Functions;
		public readonly MultipleStringValueNodeProperty Usage;
		public readonly SingleStringValueNodeProperty Class;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod0MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

		#endregion

		/// <summary>
		/// All properties are read under the land use namespace passed to the base constructor.
		/// </summary>
		public LandUse(IGmlDocument ownerDocument)
			: base(ownerDocument, LandUseSchemaUtility.NameSpace)
		{
			DefineProperty((Functions = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function")));
			DefineProperty((Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage")));
			DefineProperty((Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class")));
			// Unlike the transportation types, land use has surfaces for LOD0 through LOD4. Each
			// is tagged with its own LodMask, so a request for one level reaches only that
			// surface.
			DefineProperty((Lod0MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod0, GmlNameSpace, "lod0MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode)));
		}
	}

	#endregion
}
