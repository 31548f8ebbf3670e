/*
 * Aggregate of curveMember children, each parsed as any AbstractCurve.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class MultiCurve : AbstractGeometricAggregate
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractCurve> CurveMembers;

		public MultiCurve(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			// AddNode here, unlike UseParentNode in MultiSurface, gives each curve its own
			// visualization node.
			this.DefineProperty(CurveMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractCurve>(this.OwnerDocument, this.GmlNameSpace, "curveMember", VisualizationBehaviour.AddNode));
		}
	}
}
