/*
 * A material that only carries a texture; VisualizationDocument creates and caches one per
 * resource and wrap mode.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public sealed class VisualizationTextureMaterial : VisualizationMaterial
    {
        public readonly VisualizationTexture Texture;

        public VisualizationTextureMaterial(VisualizationTexture texture)
        {
            Texture = texture;
        }
    }
}
