/*
 * Holds a triangle mesh as parallel arrays and builds two parts of an extruded footprint from a
 * closed XZ outline. Triangulate fills a flat cap at one height, and CreateFacade builds the side
 * walls between two heights. ReversedTriangleClone makes a copy of a mesh that faces the other
 * way. The Calculate methods measure a mesh after passing each vertex through a caller-supplied
 * transform, and each returns 0 if anything in its loop throws. Triangles holds three vertex
 * indices per triangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public class MeshVector3
    {
        public const int UV_TYPE_COUNT = 4;

        public Vector3[] Vertices = Extensions.ZeroVector3Array;
        public int[] Triangles = Extensions.ZeroInt32Array;

        /// <summary>
        /// One slot per UV channel, reached through UV to UV4 as slots 0 to 3; a null slot means
        /// the channel is absent, and Resize and ReversedTriangleClone leave it null.
        /// </summary>
        private readonly Vector2[][] UVArray;

        public MeshVector3()
        {
            UVArray = new Vector2[UV_TYPE_COUNT][];
            for (int i = 0; i < UV_TYPE_COUNT; i++)
                UVArray[i] = null;
        }
        /// <summary>
        /// triangleCount counts triangles, so the index array is three times as long; for example,
        /// 4 triangles give 12 ints. All UV channels start absent.
        /// </summary>
        public MeshVector3(int vertexCount, int triangleCount)
        {
            Vertices = new Vector3[vertexCount];
            Triangles = new int[3 * triangleCount];

            UVArray = new Vector2[UV_TYPE_COUNT][];
            for (int i = 0; i < UV_TYPE_COUNT; i++)
                UVArray[i] = null;
        }
        public Vector2[] UV { get { return UVArray[0]; } set { UVArray[0] = value; } }
        public Vector2[] UV2 { get { return UVArray[1]; } set { UVArray[1] = value; } }
        public Vector2[] UV3 { get { return UVArray[2]; } set { UVArray[2] = value; } }
        public Vector2[] UV4 { get { return UVArray[3]; } set { UVArray[3] = value; } }

        /// <summary>
        /// Only arrays whose length differs are reallocated, and they come back zeroed with their
        /// old contents gone; an array of matching length keeps its data. Existing UV channels are
        /// resized to vertexCount.
        /// </summary>
        public void Resize(int vertexCount, int triangleCount)
        {
            if (vertexCount != Vertices.Length) Vertices = new Vector3[vertexCount];
            if (3 * triangleCount != Triangles.Length) Triangles = new int[3 * triangleCount];

            for (int i = 0; i < UVArray.Length; i++)
                if (UVArray[i] != null && UVArray[i].Length != vertexCount)
                    UVArray[i] = new Vector2[vertexCount];
        }


        public static MeshVector3 Triangulate(IList<PointXZD> cleanedVertices, float y, ITriangulatorXZD triangulator)
        {
            MeshVector3 meshData = new MeshVector3();

            // One constraint per outline edge. For 4 points the loop adds (0,1), (1,2) and (2,3),
            // and the line after closes the ring with (3,0), so the outline stays a boundary. j
            // always equals i. An empty list throws on the closing write.
            PointXZI[] constraints = new PointXZI[cleanedVertices.Count];

            int i = 0, j = 0;
            for (; i < cleanedVertices.Count - 1; ++j)
                constraints[i++] = new PointXZI(j, j + 1);
            constraints[i] = new PointXZI(i, 0);

            // Vertices comes from the triangulator's output rather than from cleanedVertices, so
            // any vertices the triangulator returns are kept, and they are then turned into
            // Vector3 with the given y.
            triangulator.Triangulate(cleanedVertices, constraints, out PointXZD[] vertices, out meshData.Triangles);
            meshData.Vertices = vertices.CastToVector3Array(y);

            return meshData;
        }
        public MeshVector3 ReversedTriangleClone()
        {
            MeshVector3 meshData = new MeshVector3(Vertices.Length, Triangles.Length / 3);
            Array.Copy(Vertices, meshData.Vertices, Vertices.Length);

            // Swapping the first two indices of each triangle flips its winding, so (0,1,2)
            // becomes (1,0,2) and the face points the other way over the same vertices.
            for (int i = 0; i < Triangles.Length; i += 3)
            {
                meshData.Triangles[i] = Triangles[i + 1];
                meshData.Triangles[i + 1] = Triangles[i];
                meshData.Triangles[i + 2] = Triangles[i + 2];
            }

            for (int i = 0; i < UVArray.Length; i++)
                if (UVArray[i] != null)
                {
                    meshData.UVArray[i] = new Vector2[UVArray[i].Length];
                    Array.Copy(UVArray[i], meshData.UVArray[i], UVArray[i].Length);
                }
                else meshData.UVArray[i] = null;
            return meshData;
        }
        public static MeshVector3 CreateFacade(IList<PointXZD> cleanedVertices, Range2D yRange)
        {
            // Each outline point starts one edge, and each edge gets its own two bottom and two
            // top vertices, so no two walls share a vertex. For 3 points, the bottom vertices are
            // 0 to 5, the top vertices are 6 to 11, and there are 6 triangles.
            int edgeCount = cleanedVertices.Count, loopVertexCount = 2 * edgeCount, vertexCount = 2 * loopVertexCount, triangleCount = 2 * edgeCount;

            MeshVector3 meshData = new MeshVector3(vertexCount, triangleCount);
            int sourceIndex = 0, bottomLoopIndex = 0, topLoopIndex = loopVertexCount, triangleIndex = 0;

            var vertex0 = cleanedVertices[sourceIndex].CastToVector3WithY(yRange.Min);
            var vertex1 = cleanedVertices[sourceIndex++].CastToVector3WithY(yRange.Max);

            // Two triangles per wall, over bottom i, bottom i+1, top i and top i+1. The i+1
            // vertices are written in the next loop pass, or after the loop for the last wall.
            meshData.Triangles[triangleIndex++] = bottomLoopIndex;
            meshData.Triangles[triangleIndex++] = topLoopIndex + 1;
            meshData.Triangles[triangleIndex++] = bottomLoopIndex + 1;
            meshData.Triangles[triangleIndex++] = bottomLoopIndex;
            meshData.Triangles[triangleIndex++] = topLoopIndex;
            meshData.Triangles[triangleIndex++] = topLoopIndex + 1;

            meshData.Vertices[bottomLoopIndex++] = vertex0;
            meshData.Vertices[topLoopIndex++] = vertex1;

            while (sourceIndex < cleanedVertices.Count)
            {
                var bottomVertex = cleanedVertices[sourceIndex].CastToVector3WithY(yRange.Min);
                var topVertex = cleanedVertices[sourceIndex++].CastToVector3WithY(yRange.Max);

                // This write ends the previous wall and the write after the triangles starts the
                // next, so each point after the first appears twice in each loop.
                meshData.Vertices[bottomLoopIndex++] = bottomVertex;
                meshData.Vertices[topLoopIndex++] = topVertex;

                meshData.Triangles[triangleIndex++] = bottomLoopIndex;
                meshData.Triangles[triangleIndex++] = topLoopIndex + 1;
                meshData.Triangles[triangleIndex++] = bottomLoopIndex + 1;
                meshData.Triangles[triangleIndex++] = bottomLoopIndex;
                meshData.Triangles[triangleIndex++] = topLoopIndex;
                meshData.Triangles[triangleIndex++] = topLoopIndex + 1;

                meshData.Vertices[bottomLoopIndex++] = bottomVertex;
                meshData.Vertices[topLoopIndex++] = topVertex;
            }
            // The last wall ends at the first outline point, so its closing bottom and top
            // vertices copy the first ones.
            meshData.Vertices[bottomLoopIndex] = meshData.Vertices[0];
            meshData.Vertices[topLoopIndex] = meshData.Vertices[loopVertexCount];

            return meshData;
        }

        /// <summary>
        /// Compares every pair of transformed vertices, which gives the spread between the lowest
        /// and highest y at quadratic cost. Fewer than two vertices, or a throwing transform, gives
        /// 0.
        /// </summary>
        public float CalculateMaximumYDistance(Func<Vector3, Vector3> transform)
        {
            float maxHeight = 0;
            try
            {
                for (int i0 = 0; i0 < Vertices.Length - 1; ++i0)
                {
                    var p0 = transform(Vertices[i0]);
                    for (int i1 = i0 + 1; i1 < Vertices.Length; ++i1)
                    {
                        var p1 = transform(Vertices[i1]);
                        maxHeight = Math.Max(maxHeight, Math.Abs(p0.y - p1.y));
                    }
                }
            }
            catch
            {
                maxHeight = 0;
            }
            return maxHeight;
        }

        /// <summary>
        /// Sums each triangle's area with Heron's formula from its transformed side lengths; for
        /// example, sides 3, 4 and 5 give s = 6 and sqrt(6·3·2·1) = 6. Max with 0 keeps a slightly
        /// negative product from a flat triangle out of Sqrt. A bad index or a throwing transform
        /// yields 0.
        /// </summary>
        public static float CalculateArea(Vector3[] vertices, int[] triangles, Func<Vector3, Vector3> transform)
        {
            float area = 0;

            try
            {
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    var p0 = transform(vertices[triangles[i]]);
                    var p1 = transform(vertices[triangles[i + 1]]);
                    var p2 = transform(vertices[triangles[i + 2]]);

                    float a = Vector3.Distance(p0, p1);
                    float b = Vector3.Distance(p0, p2);
                    float c = Vector3.Distance(p1, p2);
                    float s = 0.5f * (a + b + c);

                    var triangleArea = (float)Math.Sqrt(Math.Max(0f, s * (s - a) * (s - b) * (s - c)));
                    area += triangleArea;
                }
            }
            catch
            {
                area = 0;
            }
            return area;
        }
        /// <summary>
        /// Works like CalculateArea, but y is zeroed after the transform, so it measures the
        /// triangles' footprint projected onto the XZ plane.
        /// </summary>
        public static float CalculateAreaXZ(Vector3[] vertices, int[] triangles, Func<Vector3, Vector3> transform)
        {
            float areaXZ = 0;

            try
            {
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    var xz0 = transform(vertices[triangles[i]]);
                    xz0.y = 0;
                    var xz1 = transform(vertices[triangles[i + 1]]);
                    xz1.y = 0;
                    var xz2 = transform(vertices[triangles[i + 2]]);
                    xz2.y = 0;

                    float a = Vector3.Distance(xz0, xz1);
                    float b = Vector3.Distance(xz0, xz2);
                    float c = Vector3.Distance(xz1, xz2);
                    float s = 0.5f * (a + b + c);

                    var triangleArea = (float)Math.Sqrt(Math.Max(0f, s * (s - a) * (s - b) * (s - c)));
                    areaXZ += triangleArea;
                }
            }
            catch
            {
                areaXZ = 0;
            }
            return areaXZ;
        }

        public float CalculateArea(Func<Vector3, Vector3> transform)
        {
            return CalculateArea(Vertices, Triangles, transform);
        }
    }
}
