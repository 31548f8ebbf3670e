/*
 * Models an X3D-style material: lighting parameters plus a list of target surface references. When
 * it is added to the visualization tree, it builds one VisualizationX3DMaterial from the current
 * values. That single object is assigned to every target that resolves to a surface, so those
 * surfaces share it.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class X3DMaterial : AbstractSurfaceData
    {
        public readonly SingleValueNodeProperty<double> AmbientIntensity;
        public readonly SingleValueNodeProperty<Color> DiffuseColor;
        public readonly SingleValueNodeProperty<Color> EmissiveColor;
        public readonly SingleValueNodeProperty<Color> SpecularColor;
        public readonly SingleValueNodeProperty<double> Shininess;
        public readonly SingleValueNodeProperty<double> Transparency;
        public readonly SingleValueNodeProperty<bool> IsSmooth;
        public readonly MultipleStringValueNodeProperty Targets;

        public X3DMaterial(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
            SingleValueNodeProperty<double> a;
            // These defaults apply when an element is absent: ambient intensity 0.2, mid-grey
            // diffuse (0.8), black emissive, white specular, shininess 0.2, transparency 0, and no
            // smoothing.
            DefineProperty(AmbientIntensity = a = new SingleValueNodeProperty<double>(OwnerDocument, 0.2, DoubleParser.Instance, GmlNameSpace, "ambientIntensity"));
            SingleValueNodeProperty<Color> b;
            DefineProperty(DiffuseColor = b = new SingleValueNodeProperty<Color>(OwnerDocument, new Color(0.8, 0.8, 0.8), ColorParser.Instance, GmlNameSpace, "diffuseColor"));
            DefineProperty(EmissiveColor = b = new SingleValueNodeProperty<Color>(OwnerDocument, new Color(0.0, 0.0, 0.0), ColorParser.Instance, GmlNameSpace, "emissiveColor"));
            DefineProperty(SpecularColor = b = new SingleValueNodeProperty<Color>(OwnerDocument, new Color(1.0, 1.0, 1.0), ColorParser.Instance, GmlNameSpace, "specularColor"));
            DefineProperty(Shininess = a = new SingleValueNodeProperty<double>(OwnerDocument, 0.2, DoubleParser.Instance, GmlNameSpace, "shininess"));
            DefineProperty(Transparency = a = new SingleValueNodeProperty<double>(OwnerDocument, 0.0, DoubleParser.Instance, GmlNameSpace, "transparency"));
            DefineProperty(IsSmooth = new SingleValueNodeProperty<bool>(OwnerDocument, false, NamedBooleanParser.true_false_Instance, GmlNameSpace, "isSmooth"));
            DefineProperty(Targets = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "target"));
        }

        protected override void OnAddToVisualizationTree(VisualizationNode node, VisualizationNode trueTypeNode, CityGmlParser.Essentials.Mathematics.Topology.Core.Matrix3D transformationMatrix, System.Type significantType, LodMask lod)
        {
            base.OnAddToVisualizationTree(node, trueTypeNode, transformationMatrix, significantType, lod);
            // The material is built once, outside the loop, so all targets receive the same
            // object.
            VisualizationX3DMaterial material = new VisualizationX3DMaterial(AmbientIntensity.Value, DiffuseColor.Value, EmissiveColor.Value, SpecularColor.Value, Shininess.Value, Transparency.Value, IsSmooth.Value);
            foreach (string s in Targets.Values)
            {
                // Each target is a reference like "#id", and its first character is dropped for
                // the lookup. An empty string makes Substring throw, and ids that are unknown or
                // are not surfaces are skipped.
                AbstractSurface surface = OwnerDocument.GetAbstractGMLInstanceById(s.Substring(1)) as AbstractSurface;
                if (surface != null)
                {
                    // This replaces any material the surface already had, so when several surface
                    // data items share a target, the one added last wins.
                    surface.Model.Material = material;
                }
            }
        }
    }
}
