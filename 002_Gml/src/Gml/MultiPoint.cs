/*
 * Aggregate of pointMember children parsed as Point objects, each registered with AddNode so every
 * point gets its own visualization node.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class MultiPoint : AbstractGeometricAggregate
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Point> PointMembers;

		public MultiPoint(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			this.DefineProperty(PointMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<Point>(this.OwnerDocument, this.GmlNameSpace, "pointMember", VisualizationBehaviour.AddNode));
		}
	}
}
