/*
 * Applies an image texture to surfaces whose UVs come from a parameterization given for each
 * target. AddBinaryResource stores the image resource, and OnAddToVisualizationTree later turns it
 * into a texture material, so AddBinaryResource must run first. For each association that has a
 * parameterization and an id resolving to a surface, that surface receives the material, and then
 * the parameterization writes its UVs.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class ParameterizedTexture : AbstractTexture
    {
        public readonly TextureAssociationList Targets;

        public ParameterizedTexture(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
            DefineProperty(Targets = new TextureAssociationList(OwnerDocument, GmlNameSpace, "target", Visualization.VisualizationBehaviour.UseParentNode));
        }

        VisualizationBinaryResource imageResource = null;
        public override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            imageResource = visualizationDocument.NeedBinaryResource(ImageURI.Value);
            base.AddBinaryResource(visualizationDocument);
        }

        protected override void OnAddToVisualizationTree(VisualizationNode node, VisualizationNode trueTypeNode, CityGmlParser.Essentials.Mathematics.Topology.Core.Matrix3D transformationMatrix, System.Type significantType, LodMask lod)
        {
            base.OnAddToVisualizationTree(node, trueTypeNode, transformationMatrix, significantType, lod);
            VisualizationMaterial visualizationMaterial = trueTypeNode.Document.NeedVisualizationTextureMaterial(imageResource, this.WrapMode.Value.ToVisualizationTextureWrapMode());
            foreach (var ta in Targets.Elements)
            {
                if (ta.Element != null)
                {
                    AbstractSurface surface = OwnerDocument.GetAbstractGMLInstanceById(ta.UriId) as AbstractSurface;
                    if (surface != null)
                    {
                        surface.Model.Material = visualizationMaterial;
                        // This runs after the material is set and works on the surface's own
                        // model, so coordinates from a TexCoordList land on the primitives that
                        // use this material.
                        ta.Element.AddToVisualizationTree(surface.Model);
                    }
                }
            }
        }
    }
}
