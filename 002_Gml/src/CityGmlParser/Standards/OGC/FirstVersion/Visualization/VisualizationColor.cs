/*
 * An RGB colour as three double channels; nothing here limits their range.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public struct VisualizationColor
    {
        public double R;
        public double G;
        public double B;

        public VisualizationColor(double r, double g, double b)
        {
            R = r;
            G = g;
            B = b;
        }
    }
}
