/*
 * Holds an RGB color as three doubles, used for the X3D material colors. An implicit conversion
 * lets a Color be used wherever a VisualizationColor is expected.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public struct Color
    {
        public double R;
        public double G;
        public double B;

        public Color(double r, double g, double b)
        {
            R = r;
            G = g;
            B = b;
        }

        public static implicit operator VisualizationColor(Color c)
        {
            return new VisualizationColor(c.R, c.G, c.B);
        }
    }
}
