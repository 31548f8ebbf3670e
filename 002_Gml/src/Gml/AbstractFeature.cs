/*
 * Base for GML features: the constructor registers an optional boundedBy envelope, four
 * string-valued metadata elements and any number of appearance children as named properties. When
 * the feature is added to the visualization tree, it forces itself to get its own node. Subclasses
 * inherit these properties and add their own after this constructor has run.
 */
using System;
using Gml.Visualization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	public abstract class AbstractFeature : AbstractGML
	{//---
		#region Remarks

		// Contains a generalization - specialization relation (see UML.M) between
		// this feature type and another feature type R7.3.1, A.4.1.1.
		// -----
		// The association role "generalizesTo" is inherited by all feature types.
		// It shall not be overridden nor hidden within any GML Application Schema.
		// Use of hidden properties is prohibited R7.3.3.

		#endregion

		#region Properties

		public readonly SingleInnerClassNodeProperty<Envelope> BoundedBy;

		/// <summary>
		/// Dates and references are kept as raw strings, and no date parsing happens here.
		/// </summary>
		public readonly SingleStringValueNodeProperty CreationDate;
		public readonly SingleStringValueNodeProperty TerminationDate;
		public readonly SingleStringValueNodeProperty ExternalReference;
		public readonly SingleStringValueNodeProperty GeneralizesTo;
		
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Appearance> Appearance;
		/// <summary>
		/// Runs the base logic first, then overwrites the behaviour it chose with AddNode, so a
		/// feature gets its own visualization node unless a subclass overrides this again.
		/// </summary>
		protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref VisualizationBehaviour visualizationBehaviour, ref Type significantType, LodMask lod)
		{
			base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
			visualizationBehaviour = VisualizationBehaviour.AddNode;
		}
		#endregion
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		#region ConstructorsAndDestructor

		public AbstractFeature(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace)
		{
			// boundedBy is registered in the base GML namespace rather than in the namespace
			// passed to the constructor, so it matches even for features whose own namespace
			// differs.
			this.DefineProperty(this.BoundedBy = new SingleInnerClassNodeProperty<Envelope>(this.OwnerDocument, GmlBaseSchemaUtility.NameSpace, "boundedBy", VisualizationBehaviour.AddNode));
			AbstractNodeProperty property;
			this.DefineProperty(property = CreationDate = new SingleStringValueNodeProperty(OwnerDocument, this.GmlNameSpace, "creationDate"));
			this.DefineProperty(property = TerminationDate = new SingleStringValueNodeProperty(OwnerDocument, this.GmlNameSpace, "terminationDate"));
			this.DefineProperty(property = ExternalReference = new SingleStringValueNodeProperty(OwnerDocument, this.GmlNameSpace, "externalReference"));
			this.DefineProperty(property = GeneralizesTo = new SingleStringValueNodeProperty(OwnerDocument, this.GmlNameSpace, "generalizesTo"));

			// Appearance children are read from the appearance namespace and use their parent's
			// node instead of creating one.
			this.DefineProperty(this.Appearance = new MultipleSingleInnerClassNodePropertyNodeProperty<Appearance>(this.OwnerDocument, AppearanceSchemaUtility.NameSpace, "appearance", VisualizationBehaviour.UseParentNode));
		}
		#endregion
		//-------------------------------------------------------------------------
	}
}
