/*
 * Base class for appearance data that is attached to surfaces. It registers an isFront flag, which
 * is read with the true/false boolean parser and defaults to true. Every instance reuses its
 * parent's visualization node instead of adding one. Texture and material classes derive from it.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractSurfaceData : AbstractFeature
    {
        public readonly SingleValueNodeProperty<bool> IsFront;

        public AbstractSurfaceData(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace)
        {
	        DefineProperty(IsFront = new SingleValueNodeProperty<bool>(OwnerDocument, true, NamedBooleanParser.true_false_Instance, GmlNameSpace, "isFront"));
        }

        protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref Visualization.VisualizationBehaviour visualizationBehaviour, ref System.Type significantType, LodMask lod)
        {
            base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
            visualizationBehaviour = Visualization.VisualizationBehaviour.UseParentNode;
        }
    }
}
