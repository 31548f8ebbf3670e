/*
 * Surface that wraps one baseSurface and reads an orientation sign from an attribute; the wrapped
 * surface gets its own visualization node.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class OrientableSurface : AbstractSurface
    {
        // 1 ..* XOR 1
        public readonly SingleInnerClassNodeProperty<AbstractSurface> BaseSurface;
        public readonly ValueAttributeProperty<Sign> Orientation;

        public OrientableSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
        {
            this.DefineProperty(this.BaseSurface = new SingleInnerClassNodeProperty<AbstractSurface>(this.OwnerDocument, this.GmlNameSpace, "baseSurface", VisualizationBehaviour.AddNode));
            // Sign.Positive is passed as the default value, and SignParser reads the attribute
            // text.
            this.DefineProperty(this.Orientation = new ValueAttributeProperty<Sign>(this.OwnerDocument, Sign.Positive, SignParser.Instance, this.GmlNameSpace, "orientation"));
        }
    }
}
