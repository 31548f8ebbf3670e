/*
 * Texture coordinates outside the image are either repeated or clamped.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public enum VisualizationTextureWrapMode
    {
        Repeat,
        Clamp
    }
}
