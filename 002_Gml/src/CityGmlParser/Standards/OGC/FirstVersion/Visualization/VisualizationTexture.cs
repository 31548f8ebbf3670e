/*
 * Pairs a binary resource with a wrap mode. VisualizationDocument compares both fields to reuse
 * texture materials, and it compares the resource by reference.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public sealed class VisualizationTexture
    {
        public readonly VisualizationBinaryResource DataProvider;
        public readonly VisualizationTextureWrapMode WrapMode;

        public VisualizationTexture(VisualizationBinaryResource dataProvider, VisualizationTextureWrapMode wrapMode)
        {
            DataProvider = dataProvider;
            WrapMode = wrapMode;
        }
    }
}
