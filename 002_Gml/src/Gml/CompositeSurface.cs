/*
 * Composite surface whose surfaceMember children are parsed as any AbstractSurface. The members
 * are registered with UseParentNode and share the composite's node.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class CompositeSurface : AbstractSurface
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface> SurfaceMembers;

		public CompositeSurface(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			this.DefineProperty(SurfaceMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface>(this.OwnerDocument, this.GmlNameSpace, "surfaceMember", VisualizationBehaviour.UseParentNode));
		}
	}
}
