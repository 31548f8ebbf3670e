/*
 * Stores a 4x4 transform as sixteen named doubles. It can apply itself to a Point3D and can be
 * combined with another matrix by multiplication. MultiplyPoint treats the point as a row vector
 * with w = 1. It divides by the resulting w whenever w is not exactly 1, so projective matrices
 * work as well as affine ones. Because row vectors multiply from the left, a * b applies a first
 * and then b.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    /// <summary>
    /// 4x4 affine matrix for row vectors (p' = p * M), the offsets in the fourth row.
    /// </summary>
    [Serializable]
    public struct Matrix3D
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double OffsetX, OffsetY, OffsetZ, M44;

        /// <summary>
        /// Applying Identity leaves a point unchanged, since w stays exactly 1 and no division
        /// happens.
        /// </summary>
        public static readonly Matrix3D Identity = new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public Matrix3D(
            double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34,
            double offsetX, double offsetY, double offsetZ, double m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            OffsetX = offsetX; OffsetY = offsetY; OffsetZ = offsetZ; M44 = m44;
        }

        public void MultiplyPoint(ref Point3D point)
        {
            // The inputs are saved first because point.X is overwritten before the Y and Z results
            // are computed from the original X.
            double x = point.X, y = point.Y, z = point.Z;
            point.X = x * M11 + y * M21 + z * M31 + OffsetX;
            point.Y = x * M12 + y * M22 + z * M32 + OffsetY;
            point.Z = x * M13 + y * M23 + z * M33 + OffsetZ;
            double w = x * M14 + y * M24 + z * M34 + M44;
            // For affine matrices w is exactly 1, so the results are left untouched. A w of 0
            // gives infinite or NaN coordinates.
            if (w != 1.0)
            {
                point /= w;
            }
        }

        /// <summary>
        /// Each entry (i, j) is row i of a times column j of b. For row vectors, p * (a * b) equals
        /// (p * a) * b. For example, a as a translation by t and b as a scale of 2 turns p into 2p
        /// + 2t, so the offset is doubled too.
        /// </summary>
        public static Matrix3D operator *(Matrix3D a, Matrix3D b)
        {
            return new Matrix3D(
                a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.OffsetX,
                a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.OffsetY,
                a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.OffsetZ,
                a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
                a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.OffsetX,
                a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.OffsetY,
                a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.OffsetZ,
                a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
                a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.OffsetX,
                a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.OffsetY,
                a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.OffsetZ,
                a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
                a.OffsetX * b.M11 + a.OffsetY * b.M21 + a.OffsetZ * b.M31 + a.M44 * b.OffsetX,
                a.OffsetX * b.M12 + a.OffsetY * b.M22 + a.OffsetZ * b.M32 + a.M44 * b.OffsetY,
                a.OffsetX * b.M13 + a.OffsetY * b.M23 + a.OffsetZ * b.M33 + a.M44 * b.OffsetZ,
                a.OffsetX * b.M14 + a.OffsetY * b.M24 + a.OffsetZ * b.M34 + a.M44 * b.M44);
        }
    }
}
