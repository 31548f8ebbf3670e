using System;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;

namespace Gml
{
	#region TINRelief

	/// <summary>
	/// Represents a TINRelief CityGML entity type for the relief schema which further implements the AbstractReliefComponent class.
	/// This CityGML entity holds digital elevation model data in a TIN (triangulated irregular network) structure.
	/// For reference consult CityGML Specification, chapter 9.2.3.1. (page 86).
	/// </summary>
	public sealed class TINRelief : AbstractReliefComponent
	{
		#region TINRelief's own properties

		/// <summary>
		/// A single tin element carries the triangulated surface.
		/// </summary>
		public readonly SingleInnerClassNodeProperty<TriangulatedSurface> Tin;
		public readonly SingleValueNodeProperty<LodMask> Lod;

		#endregion

		public TINRelief(IGmlDocument ownerDocument)
			: base(ownerDocument, ReliefSchemaUtility.NameSpace)
		{
			DefineProperty((Tin = new SingleInnerClassNodeProperty<TriangulatedSurface>(OwnerDocument, GmlNameSpace, "tin", VisualizationBehaviour.AddNode)));
			// The mask tests below require Lod.Value to be contained in the requested mask. For
			// example, Lod3 passes for Lod3|Lod4 and fails for Lod2.
			DefineProperty((Lod = new SingleValueNodeProperty<LodMask>(OwnerDocument, LodMask.All, LodMaskParser.Instance, GmlNameSpace, "lod")));
		}

		#region AbstractReliefComponent implementation

		/// <summary>
		/// The base decides first. Setting Ignore afterwards makes a lod mismatch win over the
		/// base's choice.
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
				// When the lod does not match, the box corners are left as they came in.
				base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
			}
		}

		public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
		{
			// Check the lod value corresponds with the mask
			if ((Lod.Value & lod) == Lod.Value)
			{
				// When the lod does not match, nothing is added and vertexCount keeps its incoming
				// value.
				base.CalculateVertexCount(lod, ref vertexCount);
			}
		}

		#endregion
	}

	#endregion
}
