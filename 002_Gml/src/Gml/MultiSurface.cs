/*
 * Aggregate of surfaceMember children parsed as any AbstractSurface. The members use
 * UseParentNode, so their surfaces attach to this aggregate's node rather than to nodes of their
 * own.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class MultiSurface : AbstractGeometricAggregate
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface> SurfaceMembers;

		public MultiSurface(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			this.DefineProperty(SurfaceMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface>(this.OwnerDocument, this.GmlNameSpace, "surfaceMember", VisualizationBehaviour.UseParentNode));
		}
	}
}
