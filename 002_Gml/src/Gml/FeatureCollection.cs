/*
 * Root feature collection: each featureMember child is parsed as any AbstractFeature, and a
 * featureMembers wrapper feeds the same property.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class FeatureCollection : AbstractFeatureCollection
	{//---
		#region Remarks

		// Gml document are like:
		// 
		// <?xml version="1.0" encoding="UTF-8"?>
		// <gml:FeatureCollection xmlns:gml="http://www.opengis.net/gml">
		//   <gml:featureMember>
		//     <!-- some feature instance here -->
		//   </gml:featureMember>
		//   <gml:featureMember>
		//     <!-- some other feature instance here -->
		//   </gml:featureMember>
		// </gml:FeatureCollection>
		// Package:Gml.featureMembers

		#endregion

		#region Properties

		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractFeature> FeatureMembers;
		
		#endregion
		//-------------------------------------------------------------------------

		//-------------------------------------------------------------------------
		#region ConstructorsAndDestructor

		public FeatureCollection(IGmlDocument ownerDocument) : base(ownerDocument, FeatureSchemaUtility.NameSpace)
		{
			// The members are registered with DontCare, unlike the UseParentNode and AddNode
			// choices on the geometry aggregates.
			this.DefineProperty(FeatureMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractFeature>(this.OwnerDocument, GmlNameSpace, "featureMember", VisualizationBehaviour.DontCare));
			// Both the bare and the gml-prefixed spelling of featureMembers map to FeatureMembers,
			// so either name in the input lands in the same list.
			this.AddToNamePropertyMaps(FeatureMembers, "featureMembers", "gml:featureMembers");
		}
		#endregion
		//-------------------------------------------------------------------------
	}
}
