/*
 * Composite solid whose solidMember children are parsed as any AbstractSolid.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class CompositeSolid : AbstractSolid
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSolid> SolidMembers;

		public CompositeSolid(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			// UseParentNode keeps the members inside this solid's node rather than giving them
			// nodes of their own.
			this.DefineProperty(SolidMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSolid>(this.OwnerDocument, this.GmlNameSpace, "solidMember", VisualizationBehaviour.UseParentNode));
		}
	}
}
