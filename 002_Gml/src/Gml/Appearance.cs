/*
 * Models an appearance feature in the appearance namespace. It holds a theme string and any number
 * of surface data members, such as textures and materials. Neither the appearance nor its members
 * adds a visualization node of its own. The members then apply their effect to the target surfaces
 * they reference.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class Appearance : AbstractFeature
    {
        public readonly SingleStringValueNodeProperty Theme;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurfaceData> SurfaceDataMembers;

        public Appearance(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
            DefineProperty(SurfaceDataMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractSurfaceData>(OwnerDocument, GmlNameSpace, "surfaceDataMember", Visualization.VisualizationBehaviour.UseParentNode));
            DefineProperty(Theme = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "theme"));
        }

        protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref Visualization.VisualizationBehaviour visualizationBehaviour, ref System.Type significantType, LodMask lod)
        {
            base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
            // This is set after the base call, so it replaces whatever behaviour the base chose.
            visualizationBehaviour = Visualization.VisualizationBehaviour.UseParentNode;
        }
    }
}
