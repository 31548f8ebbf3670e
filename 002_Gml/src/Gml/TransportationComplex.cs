/*
 * Models a transportation complex and serves as the base of Road, Square, Track and Railway, which
 * add only constructors. The constructor passes the transportation namespace to the base and
 * registers function and usage strings and nested traffic areas. It also registers a level 0
 * network and multi-surfaces for levels 1 to 4.
 */
using Gml.Visualization;

namespace Gml
{
	#region TransportationComplex

	/// <summary>
	/// This class represents the TransportationComplex CityGML transportation entity type.
	/// </summary>
	public class TransportationComplex : AbstractTransportationObject
	{
		#region TransportationComplex's own properties

		/// <summary>
		/// Function and Usage are both multi-valued here, each under its own element name.
		/// </summary>
		public readonly MultipleStringValueNodeProperty Function;
		public readonly MultipleStringValueNodeProperty Usage;
		/// <summary>
		/// Children are typed as the TrafficArea and AuxiliaryTrafficArea classes, which carry
		/// their own function, surface material and level 2 to 4 geometry; both are marked AddNode.
		/// </summary>
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<TrafficArea> TrafficArea;
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AuxiliaryTrafficArea> AuxiliaryTrafficArea;
		/// <summary>
		/// Level 0 is a GeometricComplex under "lod0Network" rather than a MultiSurface, unlike
		/// levels 1 to 4.
		/// </summary>
		public readonly LodSingleInnerClassNodeProperty<GeometricComplex> Lod0Network;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
		public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

		#endregion

		/// <summary>
		/// The derived classes call only this constructor, so each Road, Square, Track or Railway
		/// gets this same property set.
		/// </summary>
		public TransportationComplex(IGmlDocument ownerDocument)
			: base(ownerDocument, TransportationSchemaUtility.NameSpace)
		{
			DefineProperty((Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function")));
			DefineProperty((Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage")));
			DefineProperty((TrafficArea = new MultipleSingleInnerClassNodePropertyNodeProperty<TrafficArea>(OwnerDocument, GmlNameSpace, "trafficArea", VisualizationBehaviour.AddNode)));
			DefineProperty((AuxiliaryTrafficArea = new MultipleSingleInnerClassNodePropertyNodeProperty<AuxiliaryTrafficArea>(OwnerDocument, GmlNameSpace, "auxiliaryTrafficArea", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod0Network = new LodSingleInnerClassNodeProperty<GeometricComplex>(OwnerDocument, LodMask.Lod0, GmlNameSpace, "lod0Network", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode)));
			DefineProperty((Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode)));
		}
	}

	#endregion
}
