/*
 * Solid with one exterior surface and any number of interior surfaces, each parsed as any
 * AbstractSurface in the primitives namespace.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
	public sealed class Solid : AbstractSolid
	{
		public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface> Interiors;
		public readonly SingleInnerClassNodeProperty<AbstractSurface> Exterior;
		public Solid(IGmlDocument ownerDocument)
			: base(ownerDocument, GeometryPrimitivesSchemaUtility.NameSpace)
		{
			// Both boundaries use AddNode, so each surface gets its own visualization node, unlike
			// the members of CompositeSurface.
			this.DefineProperty(Interiors = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurface>(this.OwnerDocument, this.GmlNameSpace, "interior", VisualizationBehaviour.AddNode));
			this.DefineProperty(Exterior = new SingleInnerClassNodeProperty<AbstractSurface>(this.OwnerDocument, this.GmlNameSpace, "exterior", VisualizationBehaviour.AddNode));
		}
	}
}
