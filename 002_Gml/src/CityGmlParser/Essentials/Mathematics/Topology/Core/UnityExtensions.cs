/*
 * Converts between the library's double-precision point types and UnityEngine's float vectors and
 * quaternions, in both directions. The XZ types map onto Unity's x and z, with y supplied by the
 * caller, and in the WithY variants Point2D's Y lands on Unity's z. Conversions toward Unity
 * narrow each double to float, so large coordinates lose precision, while the other direction
 * widens floats exactly. Some variants swap Y and Z or negate X while copying.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        /// <summary>
        /// Shared zero-length arrays that callers can hand out instead of allocating new empty
        /// ones.
        /// </summary>
        public static readonly int[] ZeroInt32Array = new int[0];
        public static readonly Vector3[] ZeroVector3Array = new Vector3[0];

        /// <summary>
        /// Uses foreach with a manual index because ICollection has no indexer. The array is sized
        /// from Count, which must match the number of items enumerated.
        /// </summary>
        public static PointXZD[] CastToPointXZDArray(this ICollection<Point3D> pl)
        {
            PointXZD[] pa = new PointXZD[pl.Count];
            int i = 0;
            foreach (Point3D item in pl)
            {
                pa[i++] = item.CastToPointXZD();
            }

            return pa;
        }

        /// <summary>
        /// Drops y and keeps x and z.
        /// </summary>
        public static PointXZD CastToPointXZD(this Vector3 v)
        {
            return new PointXZD(v.x, v.z);
        }

        public static Point3D CastToPoint3D(this Vector3 v)
        {
            return new Point3D(v.x, v.y, v.z);
        }

        /// <summary>
        /// Takes x and z from the vector but replaces y with the given double.
        /// </summary>
        public static Point3D CastToPoint3DWithY(this Vector3 v, double y)
        {
            return new Point3D(v.x, y, v.z);
        }

        public static Point3F CastToPoint3F(this Vector3 v)
        {
            return new Point3F(v.x, v.y, v.z);
        }

        public static Point2D CastToPoint2D(this Vector2 v)
        {
            return new Point2D(v.x, v.y);
        }

        /// <summary>
        /// The Vector2's y becomes Z here, unlike CastToPoint2D, which keeps it as Y.
        /// </summary>
        public static PointXZD CastToPointXZD(this Vector2 v)
        {
            return new PointXZD(v.x, v.y);
        }

        /// <summary>
        /// String concatenation formats floats with the current culture, so the decimal separator
        /// can vary between machines.
        /// </summary>
        public static string ToExtendedString(this Vector3 v)
        {
            return "(" + v.x + ", " + v.y + ", " + v.z + ")";
        }

        public static PointXZD[] CastToPointXZD(this Vector3[] pl)
        {
            PointXZD[] pa = new PointXZD[pl.Length];
            for (int i = 0; i < pl.Length; i++)
            {
                pa[i] = new PointXZD(pl[i].x, pl[i].z);
            }

            return pa;
        }

        public static Vector2 CastToVector2(this Point2D p)
        {
            // The cast to float rounds large values. For example, 123456789.123 becomes 123456792.
            return new Vector2((float)p.X, (float)p.Y);
        }

        public static Vector2 CastToVector2(this PointXZD p)
        {
            return new Vector2((float)p.X, (float)p.Z);
        }

        public static Vector3 CastToVector3(this PointXZD p, float y)
        {
            return new Vector3((float)p.X, y, (float)p.Z);
        }

        /// <summary>
        /// Point2D's Y goes to Unity's z, and the given height fills y.
        /// </summary>
        public static Vector3 CastToVector3WithY(this Point2D p, float y)
        {
            return new Vector3((float)p.X, y, (float)p.Y);
        }

        public static Vector3 CastToVector3WithY(this Point2D p, double y)
        {
            return new Vector3((float)p.X, (float)y, (float)p.Y);
        }

        public static Vector3 CastToVector3WithY(this PointXZD p, float y)
        {
            return new Vector3((float)p.X, y, (float)p.Z);
        }

        public static Vector3 CastToVector3WithY(this PointXZD p, double y)
        {
            return new Vector3((float)p.X, (float)y, (float)p.Z);
        }

        public static Vector2[] CastToVector2Array(this Point2D[] pa)
        {
            Vector2[] va2 = new Vector2[pa.Length];
            for (int i = 0; i < pa.Length; i++)
            {
                Point2D p = pa[i];
                va2[i] = new Vector2((float)p.X, (float)p.Y);
            }
            return va2;
        }

        public static Vector2[] CastToVector2Array(this List<Point2D> pl)
        {
            Vector2[] va2 = new Vector2[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point2D p = pl[i];
                va2[i] = new Vector2((float)p.X, (float)p.Y);
            }
            return va2;
        }

        /// <summary>
        /// Mirrors each Y as 1 - Y while keeping X. For example, 0.25 becomes 0.75.
        /// </summary>
        public static Vector2[] CastToVector2ArrayOneMinusY(this List<Point2D> pl)
        {
            Vector2[] va2 = new Vector2[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point2D p = pl[i];
                va2[i] = new Vector2((float)p.X, 1f - (float)p.Y);
            }
            return va2;
        }

        /// <summary>
        /// Despite sharing its name with the single-point method, this returns an array built from
        /// X and Z.
        /// </summary>
        public static Vector2[] CastToVector2(this PointXZD[] pa)
        {
            Vector2[] va2 = new Vector2[pa.Length];
            for (int i = 0; i < pa.Length; i++)
            {
                PointXZD p = pa[i];
                va2[i] = new Vector2((float)p.X, (float)p.Z);
            }
            return va2;
        }

        public static Point2D[] CastToPoint2D(this Vector2[] pa)
        {
            Point2D[] pa2 = new Point2D[pa.Length];
            for (int i = 0; i < pa.Length; i++)
            {
                Vector2 v = pa[i];
                pa2[i] = new Point2D(v.x, v.y);
            }
            return pa2;
        }

        public static Vector3 CastToVector3(this Point3F p)
        {
            return new Vector3(p.X, p.Y, p.Z);
        }

        public static Vector3 CastToVector3(this Point3D p)
        {
            return new Vector3((float)p.X, (float)p.Y, (float)p.Z);
        }

        public static Vector4 CastToVector4(this Point3D p, double w)
        {
            return new Vector4((float)p.X, (float)p.Y, (float)p.Z, (float)w);
        }

        /// <summary>
        /// Despite its name, this yields a Vector3: X first, Z in the y slot, and 0 for z.
        /// </summary>
        public static Vector3 CastToVector2XZ(this Point3D p)
        {
            return new Vector3((float)p.X, (float)p.Z, 0f);
        }

        public static Vector3[] CastToVector3(this Point3D[] pa)
        {
            Vector3[] va3 = new Vector3[pa.Length];
            for (int i = 0; i < pa.Length; i++)
            {
                Point3D p = pa[i];
                va3[i] = new Vector3((float)p.X, (float)p.Y, (float)p.Z);
            }
            return va3;
        }

        public static List<Vector3> CastToVector3(this List<Point3D> pl)
        {
            List<Vector3> vl = new List<Vector3>(pl.Count);
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                vl.Add(new Vector3((float)p.X, (float)p.Y, (float)p.Z));
            }
            return vl;
        }

        public static Vector3[] CastToVector3Array(this IList<Point3D> pl)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                va3[i] = new Vector3((float)p.X, (float)p.Y, (float)p.Z);
            }
            return va3;
        }

        /// <summary>
        /// Negates only X, which mirrors each point across the YZ plane.
        /// </summary>
        public static Vector3[] CastToVector3ArrayMinusXYZ(this IList<Point3D> pl)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                va3[i] = new Vector3(-(float)p.X, (float)p.Y, (float)p.Z);
            }
            return va3;
        }

        /// <summary>
        /// Swaps Y and Z for each point.
        /// </summary>
        public static Vector3[] CastToVector3ArrayXZY(this IList<Point3D> pl)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                va3[i] = new Vector3((float)p.X, (float)p.Z, (float)p.Y);
            }
            return va3;
        }

        /// <summary>
        /// Combines the X negation with the Y/Z swap.
        /// </summary>
        public static Vector3[] CastToVector3ArrayMinusXZY(this IList<Point3D> pl)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                va3[i] = new Vector3(-(float)p.X, (float)p.Z, (float)p.Y);
            }
            return va3;
        }

        public static Vector3[] CastToVector3Array(this ICollection<Point3D> pl)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            int i = 0;
            foreach (Point3D p in pl)
            {
                va3[i++] = new Vector3((float)p.X, (float)p.Y, (float)p.Z);
            }
            return va3;
        }

        /// <summary>
        /// Vector3 is a struct, so each element is read, changed and written back. Changing p alone
        /// would leave the list as it was.
        /// </summary>
        public static void SetY(this IList<Vector3> pl, float y)
        {
            for (int i = 0; i < pl.Count; i++)
            {
                Vector3 p = pl[i];
                p.y = y;
                pl[i] = p;
            }
        }

        public static Vector3[] CastToVector3Array(this ICollection<PointXZD> pl, double y)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            int i = 0;
            foreach (PointXZD p in pl)
            {
                va3[i++] = new Vector3((float)p.X, (float)y, (float)p.Z);
            }
            return va3;
        }

        public static Vector3[] CastToVector3ArrayWithY(this ICollection<Point2D> pl, double y)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            int i = 0;
            foreach (Point2D p in pl)
            {
                va3[i++] = new Vector3((float)p.X, (float)y, (float)p.Y);
            }
            return va3;
        }

        /// <summary>
        /// The offset is added in double before the float cast. An offset that cancels large
        /// coordinates therefore keeps precision that a float sum would lose.
        /// </summary>
        public static Vector3[] CastToVector3Array(this IList<Point3D> pl, Point3D offset)
        {
            Vector3[] va3 = new Vector3[pl.Count];
            for (int i = 0; i < pl.Count; i++)
            {
                Point3D p = pl[i];
                va3[i] = new Vector3((float)(p.X + offset.X), (float)(p.Y + offset.Y), (float)(p.Z + offset.Z));
            }
            return va3;
        }

        public static Point3D[] CastToPoint3D(this Vector3[] pa)
        {
            Point3D[] pa2 = new Point3D[pa.Length];
            for (int i = 0; i < pa.Length; i++)
            {
                Vector3 v = pa[i];
                pa2[i] = new Point3D(v.x, v.y, v.z);
            }
            return pa2;
        }

        public static List<Point3D> CastToPoint3D(this List<Vector3> pl)
        {
            List<Point3D> pl2 = new List<Point3D>(pl.Count);
            for (int i = 0; i < pl.Count; i++)
            {
                Vector3 v = pl[i];
                pl2.Add(new Point3D(v.x, v.y, v.z));
            }
            return pl2;
        }

        public static Point3D[] CastToPoint3DArray(this IList<Vector3> pa)
        {
            Point3D[] pa2 = new Point3D[pa.Count];
            for (int i = 0; i < pa.Count; i++)
            {
                Vector3 v = pa[i];
                pa2[i] = new Point3D(v.x, v.y, v.z);
            }
            return pa2;
        }

        /// <summary>
        /// Stays in double while swapping Y and Z. The loop bound pa.Length equals pl.Count.
        /// </summary>
        public static Point3D[] CastToPoint3DArrayXZY(this IList<Point3D> pl)
        {
            Point3D[] pa = new Point3D[pl.Count];
            for (int i = 0; i < pa.Length; i++)
            {
                Point3D p = pl[i];
                pa[i] = new Point3D(p.X, p.Z, p.Y);
            }
            return pa;
        }

        /// <summary>
        /// The component order x, y, z, w is kept in both directions.
        /// </summary>
        public static Point4D CastToPoint4D(this Quaternion q)
        {
            return new Point4D(q.x, q.y, q.z, q.w);
        }

        public static Quaternion CastToQuaternion(this Point4D p)
        {
            return new Quaternion((float)p.X, (float)p.Y, (float)p.Z, (float)p.W);
        }
    }
}
