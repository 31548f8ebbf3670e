/*
 * A 2×2 double matrix struct with composition, multiplication of a Point2D, determinant and
 * inverse. The constructor takes the first row and then the second, so M21 is the first-row
 * second-column entry and M12 the second-row first-column entry.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Matrix2x2
    {
        public double M11;
        public double M21;
        public double M12;
        public double M22;

        public static readonly Matrix2x2 Zero = new Matrix2x2(0.0, 0.0,
            0.0, 0.0);

        public static readonly Matrix2x2 Identity = new Matrix2x2(1.0, 0.0,
            0.0, 1.0);

        public Matrix2x2(
            double m11, double m21,
            double m12, double m22)
        {
            M11 = m11;
            M21 = m21;
            M12 = m12;
            M22 = m22;
        }

        public Matrix2x2 MultiplyRight(Matrix2x2 right)
        {
            var result = new Matrix2x2();
            // Row-by-column product with this matrix on the left: the first row (M11, M21) is
            // dotted with each column of right.
            result.M11 = M11 * right.M11 + M21 * right.M12;
            result.M21 = M11 * right.M21 + M21 * right.M22;
            result.M12 = M12 * right.M11 + M22 * right.M12;
            result.M22 = M12 * right.M21 + M22 * right.M22;
            return result;
        }

        public Point2D MultiplyRight(Point2D right)
        {
            return new Point2D(
                M11 * right.X + M21 * right.Y,
                M12 * right.X + M22 * right.Y);
        }

        public double Determinant()
        {
            return M11 * M22 - M21 * M12;
        }

        public Matrix2x2 Inverse()
        {
            double det = Determinant();
            // A near-singular matrix returns Zero rather than throwing or dividing by a tiny
            // determinant. Otherwise the adjugate is divided by the determinant: diagonal entries
            // swap and off-diagonal entries change sign.
            if (Math.Abs(det) > 1e-11)
            {
                return new Matrix2x2(
                    M22 / det,
                    -M21 / det,
                    -M12 / det,
                    M11 / det);
            }
            return Zero;
        }
    }
}
