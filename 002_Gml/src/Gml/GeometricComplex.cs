/*
 * Geometric complex whose geometricComplexMember children are parsed as any geometric primitive,
 * each given its own visualization node through AddNode.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class GeometricComplex : AbstractGeometry
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractGeometricPrimitive> GeometricComplexMembers;

		public GeometricComplex(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			this.DefineProperty(GeometricComplexMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractGeometricPrimitive>(this.OwnerDocument, this.GmlNameSpace, "geometricComplexMember", VisualizationBehaviour.AddNode));
		}
	}
}
