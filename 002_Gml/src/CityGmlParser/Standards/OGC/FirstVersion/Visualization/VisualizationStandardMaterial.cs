/*
 * A material with no data, used only through Instance because the constructor is private.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public sealed class VisualizationStandardMaterial : VisualizationMaterial
    {
        public static readonly VisualizationStandardMaterial Instance = new VisualizationStandardMaterial();

        private VisualizationStandardMaterial()
        {
        }
    }
}
