/*
 * Models a city feature that has no dedicated type. The constructor hands the Generics namespace
 * to the base and then registers each property with DefineProperty, binding a field to an XML
 * child element name. Geometry and terrain intersection slots come one per level of detail from 0
 * to 4, each tagged with its LodMask and the AddNode visualization behaviour. Class, function and
 * usage hold plain strings.
 */
using Gml.Visualization;

namespace Gml
{
	#region GenericCityObject

	/// <summary>
	/// Represents a GenericCityObject CityGML entity type for the CityGML Generics schema, which further implements the general CityGML model as defined in the CityGMLBase schema.
	/// This CityGML entity is used to represent all spatial and thematic features which do not have an explicit corresponding feature type in the current CityGML data model.
	/// This relates to type "_GenericCityObject" in CityGML 2.0 specification, chapter 7.6.2. (page 69).
	/// </summary>
	public sealed class GenericCityObject : AbstractCityObject
	{
		#region GenericCityObject's properties

		/// <summary>
		/// Single string under the "class" element, so it holds at most one value, unlike Usage.
		/// </summary>
		public readonly SingleStringValueNodeProperty Class;
		/// <summary>
		/// Typed as AbstractGeometry, so any geometry subtype fits in Lod0Geometry through
		/// Lod4Geometry.
		/// </summary>
		public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod0Geometry;
		public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod1Geometry;
		public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;
		public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;
		public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
		/// <summary>
		/// Terrain intersection slots are typed MultiCurve rather than a general geometry, with one
		/// slot per level of detail.
		/// </summary>
		public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod0TerrainIntersection;
		public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;
		public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;
		public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;
		public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;
		/// <summary>
		/// Function holds one string, while Usage below may hold several.
		/// </summary>
		public readonly SingleStringValueNodeProperty Function;
		public readonly MultipleStringValueNodeProperty Usage;

		#endregion

		/// <summary>
		/// Each readonly field is assigned inside its DefineProperty call, so it is set and
		/// registered in one step, and only this constructor fills them.
		/// </summary>
		public GenericCityObject(IGmlDocument ownerDocument)
			: base(ownerDocument, GenericsSchemaUtility.NameSpace)
		{
			DefineProperty((Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class")));
			// The LodMask argument ties each slot to one level, so Lod1Geometry carries
			// LodMask.Lod1 alongside the element name "lod1Geometry".
			DefineProperty((Lod0Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod0, GmlNameSpace, "lod0Geometry", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod1Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Geometry", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod0TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod0, GmlNameSpace, "lod0TerrainIntersection", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1TerrainIntersection", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2TerrainIntersection", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3TerrainIntersection", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4TerrainIntersection", VisualizationBehaviour.AddNode)));
			DefineProperty((Function = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function")));
			DefineProperty((Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage")));
		}
	}

	#endregion
}
