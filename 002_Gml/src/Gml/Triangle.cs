/*
 * Surface patch bounded by one exterior LinearRing, which is registered with AddNode and so gets
 * its own visualization node.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public sealed class Triangle : AbstractSurfacePatch
    {
        public readonly SingleInnerClassNodeProperty<LinearRing> Exterior;

        public Triangle(IGmlDocument ownerDocument) : base(ownerDocument, GeometryPrimitivesSchemaUtility.NameSpace)
		{
			this.DefineProperty(this.Exterior = new SingleInnerClassNodeProperty<LinearRing>(this.OwnerDocument, GmlNameSpace, "exterior", VisualizationBehaviour.AddNode));
		}
	}
}
