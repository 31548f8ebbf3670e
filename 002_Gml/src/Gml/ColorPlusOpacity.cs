/*
 * Holds an RGB color with an alpha value. The three-argument constructor and the Black and White
 * presets all set alpha to 1.0. White is the default texture border color.
 */
namespace Gml
{
    public struct ColorPlusOpacity
    {
        public double R;
        public double G;
        public double B;
        public double A;

        public ColorPlusOpacity(double r, double g, double b, double a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public ColorPlusOpacity(double r, double g, double b)
        {
            R = r;
            G = g;
            B = b;
            A = 1.0;
        }

        public static readonly ColorPlusOpacity Black = new ColorPlusOpacity(0.0, 0.0, 0.0, 1.0);
        public static readonly ColorPlusOpacity White = new ColorPlusOpacity(1.0, 1.0, 1.0, 1.0);
    }
}
