/*
 * Computes an axis-aligned bounding box for a point list, and adapts two-dimensional polygon input
 * to an XZ-plane triangulator. Point2D vertices are copied into PointXZD with Y going to Z,
 * triangulated through ITriangulatorXZD, and the result is copied back with Z going to Y. The
 * autoClose overloads build the chain of constraint edges themselves and end in the triangulator's
 * own edge-array Triangulate. The plain static HasIntersection overload only swaps its arguments
 * and calls the box-first extension.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        public static bool HasIntersection(TriangleXZD triangle, BoxXZD box)
        {
            return HasIntersection(box, triangle);
        }

        /// <summary>
        /// Grows min and max componentwise from the first point. For example, (1,5,2) and (3,0,4)
        /// give Min (1,0,2) and Max (3,5,4). An empty list yields a degenerate box at Point3D.Zero
        /// instead of failing, so the caller can't tell it from a real box at the origin.
        /// </summary>
        public static Box3D BoundingBox(this IList<Point3D> points)
        {
            if (points.Count > 0)
            {
                Point3D min = points[0];
                Point3D max = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    min = Point3D.Min(min, points[i]);
                    max = Point3D.Max(max, points[i]);
                }

                return new Box3D(min, max);
            }
            return new Box3D(Point3D.Zero, Point3D.Zero);
        }

        /// <summary>
        /// Edges are index pairs into inVertices. Each pair's X and Y become the PointXZI's X and Z
        /// unchanged, so the indices still point at the same vertices after the conversion.
        /// </summary>
        public static bool Triangulate(this ITriangulatorXZD triangulator, IList<Point2D> inVertices, Point2I[] edges,
            out Point2D[] outVertices, out int[] outTriangles)
        {
            PointXZD[] inVerticesXZD = new PointXZD[inVertices.Count];
            for (int i = 0; i < inVertices.Count; i++)
            {
                var p = inVertices[i];
                inVerticesXZD[i].X = p.X;
                inVerticesXZD[i].Z = p.Y;
            }

            PointXZI[] edgesXZ = new PointXZI[edges.Length];
            for (int i = 0; i < edges.Length; i++)
            {
                edgesXZ[i].X = edges[i].X;
                edgesXZ[i].Z = edges[i].Y;
            }

            // On success, outTriangles comes straight from the triangulator and only the vertex
            // array is converted back, Z to Y. On failure, both outputs are set to null.
            if (triangulator.Triangulate(inVerticesXZD, edgesXZ, out PointXZD[] outVerticesXZD,
                out outTriangles))
            {
                outVertices = new Point2D[outVerticesXZD.Length];
                for (int i = 0; i < outVerticesXZD.Length; i++)
                {
                    outVertices[i].X = outVerticesXZD[i].X;
                    outVertices[i].Y = outVerticesXZD[i].Z;
                }
                return true;
            }
            else
            {
                outVertices = null;
                outTriangles = null;
                return false;
            }
        }

        public static bool Triangulate(this ITriangulatorXZD triangulator, IList<Point2D> inVertices,
            bool autoClose, out Point2D[] outVertices, out int[] outTriangles)
        {
            PointXZD[] inVerticesXZD = new PointXZD[inVertices.Count];
            for (int i = 0; i < inVertices.Count; i++)
            {
                var p = inVertices[i];
                inVerticesXZD[i].X = p.X;
                inVerticesXZD[i].Z = p.Y;
            }

            if (Triangulate(triangulator, inVerticesXZD, autoClose,
                out PointXZD[] outVerticesXZD, out outTriangles))
            {
                outVertices = new Point2D[outVerticesXZD.Length];
                for (int i = 0; i < outVerticesXZD.Length; i++)
                {
                    outVertices[i].X = outVerticesXZD[i].X;
                    outVertices[i].Y = outVerticesXZD[i].Z;
                }
                return true;
            }
            else
            {
                outVertices = null;
                outTriangles = null;
                return false;
            }
        }

        /// <summary>
        /// With autoClose, n vertices give n edges: (i, i+1) plus a closing edge back to 0. For
        /// example, 4 vertices yield (0,1), (1,2), (2,3) and (3,0). Without autoClose the chain
        /// stays open with n-1 edges.
        /// </summary>
        public static bool Triangulate(this ITriangulatorXZD triangulator, IList<PointXZD> inVertices,
            bool autoClose, out PointXZD[] outVertices, out int[] outTriangles)
        {
            PointXZI[] edges;

            if (autoClose)
            {
                edges = new PointXZI[inVertices.Count];
                int i = 0;
                for (; i < inVertices.Count - 1; i++)
                {
                    edges[i] = new PointXZI(i, i + 1);
                }
                // After the loop, i equals Count-1, so this is the edge from the last vertex back
                // to the first.
                edges[i] = new PointXZI(i, 0);
            }
            else
            {
                edges = new PointXZI[inVertices.Count - 1];

                for (int i = 0; i < inVertices.Count - 1; i++)
                {
                    edges[i] = new PointXZI(i, i + 1);
                }
            }

            return triangulator.Triangulate(inVertices, edges, out outVertices, out outTriangles);
        }
    }
}
