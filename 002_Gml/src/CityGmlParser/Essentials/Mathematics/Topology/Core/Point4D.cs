/*
 * Four-double point with only subtraction and right-hand scalar multiplication, both applied to W
 * as well. For example, (2,4,6,2) * 0.5 gives (1,2,3,1).
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// Four-component (homogeneous) point.
    /// </summary>
    public struct Point4D
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Point4D(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// W is subtracted like the other components, so two points with W = 1 give a difference
        /// with W = 0.
        /// </summary>
        public static Point4D operator -(Point4D left, Point4D right) => new Point4D(left.X - right.X, left.Y - right.Y, left.Z - right.Z, left.W - right.W);

        public static Point4D operator *(Point4D p, double factor) => new Point4D(p.X * factor, p.Y * factor, p.Z * factor, p.W * factor);
    }
}
