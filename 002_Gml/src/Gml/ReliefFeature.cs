using System;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;

namespace Gml
{
	#region ReliefFeature

	/// <summary>
	/// Represents a ReliefFeature CityGML entity type for relief schema which further implements the CityGMLBase schema. 
	/// This CityGML entity represents the digital elevation model built up of different relief components.
	/// This relates to type "ReliefFeautreType" in CityGML 2.0 specification, chapter 9.2.2. (page 85).
	/// </summary>
	public sealed class ReliefFeature : AbstractCityObject
	{
		#region ReliefFeature's own properties

		/// <summary>
		/// Components are typed as AbstractReliefComponent, so any derived relief component can
		/// appear here.
		/// </summary>
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractReliefComponent> ReliefComponents;
		public readonly SingleValueNodeProperty<LodMask> Lod;

		#endregion

		public ReliefFeature(IGmlDocument ownerDocument)
			: base(ownerDocument, ReliefSchemaUtility.NameSpace)
		{
			DefineProperty((ReliefComponents = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractReliefComponent>(OwnerDocument, GmlNameSpace, "reliefComponent", VisualizationBehaviour.AddNode)));
			// Lod.Value must be contained in the requested mask. For example, Lod2 passes for a
			// Lod2|Lod3 request and fails for a Lod1 request.
			DefineProperty((Lod = new SingleValueNodeProperty<LodMask>(OwnerDocument, LodMask.All, LodMaskParser.Instance, GmlNameSpace, "lod")));
		}

		#region AbstractCityEntity implementation

		/// <summary>
		/// The base runs first, and Ignore then overrides whatever the base chose. If the order
		/// were swapped, the base could re-enable a feature whose lod does not match.
		/// </summary>
		protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref VisualizationBehaviour visualizationBehaviour, ref Type significantType, LodMask lod)
		{
			base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);

			// Check wether the lod value corresponds with the mask
			if ((Lod.Value & lod) != Lod.Value)
			{
				visualizationBehaviour = VisualizationBehaviour.Ignore;
			}
		}

		/// <summary>
		/// Updates the boundary box with geometrical points belonging to a certain level of detail (lod), using the given transformation matrix.
		/// </summary>
		/// <param name="transformationMatrix">Current transformation matrix used in calculation.</param>
		/// <param name="lod">The requested lod mask.</param>
		public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
		{
			// Check the lod value corresponds with the mask
			if ((Lod.Value & lod) == Lod.Value)
			{
				// When the lod does not match, southWest and northEast are left exactly as they
				// came in.
				base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
			}
		}

		public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
		{
			// Check the lod value corresponds with the mask
			if ((Lod.Value & lod) == Lod.Value)
			{
				// When the lod does not match, vertexCount is left untouched, and it may stay
				// null.
				base.CalculateVertexCount(lod, ref vertexCount);
			}
		}

		#endregion
	}

	#endregion
}
