/*
 * Accepts this parameterization but adds nothing to the visualization, so target surfaces keep
 * whatever UVs they already had.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class TexCoordGen : AbstractTextureParameterization
    {
        public TexCoordGen(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
        }

        public override void AddToVisualizationTree(Visualization.SurfaceModel surfaceModel)
        {
        }
    }
}
