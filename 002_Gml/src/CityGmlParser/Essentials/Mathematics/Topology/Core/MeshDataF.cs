/*
 * Holds a mesh as per-vertex arrays plus a triangle list of vertex indices, and subdivides its
 * triangles until each one meets a limit on area or on side length. MakeTriangleData expands one
 * triangle into its three corners' positions and attributes. A triangle over the limit is cut at
 * the midpoint of its longest side into two triangles, which are refined again, with UVs and
 * normals averaged at the midpoint. Accepted triangles go as unindexed corners into a series of
 * MeshRefinementDataF chunks, a new one starting once the active chunk passes maximumVertexCount.
 * Attribute arrays left null are skipped throughout.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// Easy-to-use mesh reinterpretation with common Unity APIs.
	/// </summary>
	public class MeshDataF
	{
		/// <summary>
		/// Indexed by vertex; Triangles holds three indices into these arrays per triangle.
		/// </summary>
		public UnityEngine.Vector3[] Vertices = null;
		public int[] Triangles = null;
		/// <summary>
		/// The UV and normal arrays are optional: when one is null, MakeTriangleData leaves its
		/// fields unset and MeshRefinementDataF makes no list for it.
		/// </summary>
		public UnityEngine.Vector2[] UV1 = null;
		public UnityEngine.Vector2[] UV2 = null;
		public UnityEngine.Vector2[] UV3 = null;
		public UnityEngine.Vector2[] UV4 = null;
		public UnityEngine.Vector3[] Normals = null;

		/// <summary>
		/// Returns source only when it has exactly one entry per vertex, so a 10-entry array
		/// against 12 vertices gives null.
		/// </summary>
		private static T[] NullifyIfNeeded<T>(T[] source, int vertexCount)
		{
			return source != null && source.Length == vertexCount ? source : null;
		}

		/// <summary>
		/// t is the position in Triangles of a triangle's first index, so it should be a multiple
		/// of 3 with t + 2 inside the array.
		/// </summary>
		public MeshTriangleDataF MakeTriangleData(int t)
		{
			MeshTriangleDataF data = new MeshTriangleDataF();

			int x1 = Triangles[t];
			int x2 = Triangles[t + 1];
			int x3 = Triangles[t + 2];

			data.Px1 = Vertices[x1];
			data.Px2 = Vertices[x2];
			data.Px3 = Vertices[x3];

			if (UV1 != null)
			{
				data.UV1x1 = UV1[x1];
				data.UV1x2 = UV1[x2];
				data.UV1x3 = UV1[x3];
			}

			if (UV2 != null)
			{
				data.UV2x1 = UV2[x1];
				data.UV2x2 = UV2[x2];
				data.UV2x3 = UV2[x3];
			}

			if (UV3 != null)
			{
				data.UV3x1 = UV3[x1];
				data.UV3x2 = UV3[x2];
				data.UV3x3 = UV3[x3];
			}

			if (UV4 != null)
			{
				data.UV4x1 = UV4[x1];
				data.UV4x2 = UV4[x2];
				data.UV4x3 = UV4[x3];
			}

			if (Normals != null)
			{
				data.Normalx1 = Normals[x1];
				data.Normalx2 = Normals[x2];
				data.Normalx3 = Normals[x3];
			}

			return data;
		}

		public List<MeshRefinementDataF> RefineByArea(float maxArea, int maximumVertexCount)
		{
			// Covers the whole triangle list: with 6 indices the range is 0 to 5, and the loop
			// visits t = 0 and t = 3.
			return RefineByArea(new Range2I(0, Triangles.Length - 1), maxArea, maximumVertexCount);
		}

		public List<MeshRefinementDataF> RefineBySideLength(float maxSideLength, int maximumVertexCount)
		{
			return RefineBySideLength(new Range2I(0, Triangles.Length - 1), maxSideLength, maximumVertexCount);
		}

		/// <summary>
		/// Range bounds are positions in Triangles, and Min should be a triangle's first index,
		/// since the loop steps by 3 from it and reads t + 1 and t + 2.
		/// </summary>
		public List<MeshRefinementDataF> RefineByArea(Range2I triangleArrayIndexRange, float maxArea, int maximumVertexCount)
		{
			List<MeshRefinementDataF> meshDatas = new List<MeshRefinementDataF>();

			// A first chunk is made before any triangle, so the returned list is never empty, even
			// for an empty range.
			MeshRefinementDataF activeMeshData = new MeshRefinementDataF(this);
			meshDatas.Add(activeMeshData);

			for (int t = triangleArrayIndexRange.Min; t <= triangleArrayIndexRange.Max; t += 3)
			{
				MeshTriangleDataF meshTriangleData = MakeTriangleData(t);
				// activeMeshData is passed by reference, so a chunk started inside the recursion
				// stays active for the next triangle.
				RefineTriangleByArea(meshTriangleData, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
			}

			return meshDatas;
		}

		public List<MeshRefinementDataF> RefineBySideLength(Range2I triangleArrayIndexRange, float maxSideLength, int maximumVertexCount)
		{
			List<MeshRefinementDataF> meshDatas = new List<MeshRefinementDataF>();

			MeshRefinementDataF activeMeshData = new MeshRefinementDataF(this);
			meshDatas.Add(activeMeshData);

			for (int t = triangleArrayIndexRange.Min; t <= triangleArrayIndexRange.Max; t += 3)
			{
				MeshTriangleDataF meshTriangleData = MakeTriangleData(t);
				RefineTriangleBySideLength(meshTriangleData, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
			}

			return meshDatas;
		}

		/// <summary>
		/// Computes the area with Heron's formula: sides 3, 4, 5 give s = 6 and an area of
		/// sqrt(6·3·2·1) = 6. A triangle within maxArea is appended to the active chunk. A larger
		/// one is cut at the midpoint of its longest side, which halves the area of each part, and
		/// both parts are refined again.
		/// </summary>
		private void RefineTriangleByArea(MeshTriangleDataF meshTriangleData, List<MeshRefinementDataF> meshDatas, ref MeshRefinementDataF activeMeshData, float maxArea, int maximumVertexCount)
		{
			float a = UnityEngine.Vector3.Distance(meshTriangleData.Px1, meshTriangleData.Px2);
			float b = UnityEngine.Vector3.Distance(meshTriangleData.Px2, meshTriangleData.Px3);
			float c = UnityEngine.Vector3.Distance(meshTriangleData.Px3, meshTriangleData.Px1);
			float s = 0.5f * (a + b + c);
			// Max stops float rounding on near-degenerate triangles from giving a slightly
			// negative product, for which Sqrt would return NaN.
			float area = (float)System.Math.Sqrt(System.Math.Max(0f, s * (s - a) * (s - b) * (s - c)));
			if (area <= maxArea)
			{
				// A new chunk starts only when the active one already holds more than
				// maximumVertexCount vertices, so a chunk can exceed the limit by up to three.
				// With a limit of 6 the counts go 0, 3, 6, 9, and the next triangle opens a new
				// chunk.
				if (activeMeshData.Vertices.Count > maximumVertexCount)
				{
					activeMeshData = new MeshRefinementDataF(this);
					meshDatas.Add(activeMeshData);
				}

				activeMeshData.Add(meshTriangleData);
			}
			else
			{
				// Split the longest side in half: 2 triangles are created

				if (a >= b)
				{
					if (a >= c)
					{
						// a is max

						UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px2);
						// The first half moves corner 2 to the midpoint and the second moves
						// corner 1 there, so they share the edge from the midpoint to corner 3.
						// Midpoint UVs and normals are plain averages of the two ends; the normal
						// is not rescaled to unit length.
						MeshTriangleDataF s1 = meshTriangleData;
						s1.Px2 = sp;
						s1.UV1x2 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x2);
						s1.UV2x2 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x2);
						s1.UV3x2 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x2);
						s1.UV4x2 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x2);
						s1.Normalx2 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx2);

						MeshTriangleDataF s2 = meshTriangleData;
						s2.Px1 = sp;
						s2.UV1x1 = s1.UV1x2;
						s2.UV2x1 = s1.UV2x2;
						s2.UV3x1 = s1.UV3x2;
						s2.UV4x1 = s1.UV4x2;
						s2.Normalx1 = s1.Normalx2;

						// s1 is fully refined and added before s2, so the output is depth-first
						// and the two halves may land in different chunks.
						RefineTriangleByArea(s1, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
						RefineTriangleByArea(s2, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
					}
					else
					{
						// c is max

						UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px3);
						// Splitting side c puts the midpoint of corners 1 and 3 in place of corner
						// 1 in the first half and in place of corner 3 in the second.
						MeshTriangleDataF s1 = meshTriangleData;
						s1.Px1 = sp;
						s1.UV1x1 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x3);
						s1.UV2x1 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x3);
						s1.UV3x1 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x3);
						s1.UV4x1 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x3);
						s1.Normalx1 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx3);

						MeshTriangleDataF s2 = meshTriangleData;
						s2.Px3 = s1.Px1;
						s2.UV1x3 = s1.UV1x1;
						s2.UV2x3 = s1.UV2x1;
						s2.UV3x3 = s1.UV3x1;
						s2.UV4x3 = s1.UV4x1;
						s2.Normalx3 = s1.Normalx1;

						RefineTriangleByArea(s1, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
						RefineTriangleByArea(s2, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
					}
				}
				else if (b >= c)
				{
					// b is max

					UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px2 + meshTriangleData.Px3);
					MeshTriangleDataF s1 = meshTriangleData;
					s1.Px3 = sp;
					s1.UV1x3 = 0.5f * (meshTriangleData.UV1x2 + meshTriangleData.UV1x3);
					s1.UV2x3 = 0.5f * (meshTriangleData.UV2x2 + meshTriangleData.UV2x3);
					s1.UV3x3 = 0.5f * (meshTriangleData.UV3x2 + meshTriangleData.UV3x3);
					s1.UV4x3 = 0.5f * (meshTriangleData.UV4x2 + meshTriangleData.UV4x3);
					s1.Normalx3 = 0.5f * (meshTriangleData.Normalx2 + meshTriangleData.Normalx3);

					MeshTriangleDataF s2 = meshTriangleData;
					s2.Px2 = s1.Px3;
					s2.UV1x2 = s1.UV1x3;
					s2.UV2x2 = s1.UV2x3;
					s2.UV3x2 = s1.UV3x3;
					s2.UV4x2 = s1.UV4x3;
					s2.Normalx2 = s1.Normalx3;

					RefineTriangleByArea(s1, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
					RefineTriangleByArea(s2, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
				}
				else
				{
					// c is max

					UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px3);
					// Reached when a < b < c; the split matches the c case above.
					MeshTriangleDataF s1 = meshTriangleData;
					s1.Px1 = sp;
					s1.UV1x1 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x3);
					s1.UV2x1 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x3);
					s1.UV3x1 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x3);
					s1.UV4x1 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x3);
					s1.Normalx1 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx3);

					MeshTriangleDataF s2 = meshTriangleData;
					s2.Px3 = s1.Px1;
					s2.UV1x3 = s1.UV1x1;
					s2.UV2x3 = s1.UV2x1;
					s2.UV3x3 = s1.UV3x1;
					s2.UV4x3 = s1.UV4x1;
					s2.Normalx3 = s1.Normalx1;

					RefineTriangleByArea(s1, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
					RefineTriangleByArea(s2, meshDatas, ref activeMeshData, maxArea, maximumVertexCount);
				}
			}
		}

		/// <summary>
		/// Uses the same chunking and splitting as RefineTriangleByArea, but a triangle is kept
		/// only when all three sides are within maxSideLength. Right triangle with legs 4 and limit
		/// 3: the hypotenuse (about 5.66) is cut, giving two triangles with sides 4, 2.83, 2.83.
		/// Each of these is cut on its side of 4, leaving four triangles with sides 2, 2, 2.83.
		/// </summary>
		private void RefineTriangleBySideLength(MeshTriangleDataF meshTriangleData, List<MeshRefinementDataF> meshDatas, ref MeshRefinementDataF activeMeshData, float maxSideLength, int maximumVertexCount)
		{
			float a = UnityEngine.Vector3.Distance(meshTriangleData.Px1, meshTriangleData.Px2);
			float b = UnityEngine.Vector3.Distance(meshTriangleData.Px2, meshTriangleData.Px3);
			float c = UnityEngine.Vector3.Distance(meshTriangleData.Px3, meshTriangleData.Px1);
			if (a <= maxSideLength && b <= maxSideLength && c <= maxSideLength)
			{
				if (activeMeshData.Vertices.Count > maximumVertexCount)
				{
					activeMeshData = new MeshRefinementDataF(this);
					meshDatas.Add(activeMeshData);
				}

				activeMeshData.Add(meshTriangleData);
			}
			else
			{
				// Split the longest side in half: 2 triangles are created

				if (a >= b)
				{
					if (a >= c)
					{
						// a is max

						UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px2);
						MeshTriangleDataF s1 = meshTriangleData;
						s1.Px2 = sp;
						s1.UV1x2 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x2);
						s1.UV2x2 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x2);
						s1.UV3x2 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x2);
						s1.UV4x2 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x2);
						s1.Normalx2 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx2);

						MeshTriangleDataF s2 = meshTriangleData;
						s2.Px1 = sp;
						s2.UV1x1 = s1.UV1x2;
						s2.UV2x1 = s1.UV2x2;
						s2.UV3x1 = s1.UV3x2;
						s2.UV4x1 = s1.UV4x2;
						s2.Normalx1 = s1.Normalx2;

						RefineTriangleBySideLength(s1, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
						RefineTriangleBySideLength(s2, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
					}
					else
					{
						// c is max

						UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px3);
						MeshTriangleDataF s1 = meshTriangleData;
						s1.Px1 = sp;
						s1.UV1x1 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x3);
						s1.UV2x1 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x3);
						s1.UV3x1 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x3);
						s1.UV4x1 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x3);
						s1.Normalx1 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx3);

						MeshTriangleDataF s2 = meshTriangleData;
						s2.Px3 = s1.Px1;
						s2.UV1x3 = s1.UV1x1;
						s2.UV2x3 = s1.UV2x1;
						s2.UV3x3 = s1.UV3x1;
						s2.UV4x3 = s1.UV4x1;
						s2.Normalx3 = s1.Normalx1;

						RefineTriangleBySideLength(s1, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
						RefineTriangleBySideLength(s2, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
					}
				}
				else if (b >= c)
				{
					// b is max

					UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px2 + meshTriangleData.Px3);
					MeshTriangleDataF s1 = meshTriangleData;
					s1.Px3 = sp;
					s1.UV1x3 = 0.5f * (meshTriangleData.UV1x2 + meshTriangleData.UV1x3);
					s1.UV2x3 = 0.5f * (meshTriangleData.UV2x2 + meshTriangleData.UV2x3);
					s1.UV3x3 = 0.5f * (meshTriangleData.UV3x2 + meshTriangleData.UV3x3);
					s1.UV4x3 = 0.5f * (meshTriangleData.UV4x2 + meshTriangleData.UV4x3);
					s1.Normalx3 = 0.5f * (meshTriangleData.Normalx2 + meshTriangleData.Normalx3);

					MeshTriangleDataF s2 = meshTriangleData;
					s2.Px2 = s1.Px3;
					s2.UV1x2 = s1.UV1x3;
					s2.UV2x2 = s1.UV2x3;
					s2.UV3x2 = s1.UV3x3;
					s2.UV4x2 = s1.UV4x3;
					s2.Normalx2 = s1.Normalx3;

					RefineTriangleBySideLength(s1, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
					RefineTriangleBySideLength(s2, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
				}
				else
				{
					// c is max

					UnityEngine.Vector3 sp = 0.5f * (meshTriangleData.Px1 + meshTriangleData.Px3);
					MeshTriangleDataF s1 = meshTriangleData;
					s1.Px1 = sp;
					s1.UV1x1 = 0.5f * (meshTriangleData.UV1x1 + meshTriangleData.UV1x3);
					s1.UV2x1 = 0.5f * (meshTriangleData.UV2x1 + meshTriangleData.UV2x3);
					s1.UV3x1 = 0.5f * (meshTriangleData.UV3x1 + meshTriangleData.UV3x3);
					s1.UV4x1 = 0.5f * (meshTriangleData.UV4x1 + meshTriangleData.UV4x3);
					s1.Normalx1 = 0.5f * (meshTriangleData.Normalx1 + meshTriangleData.Normalx3);

					MeshTriangleDataF s2 = meshTriangleData;
					s2.Px3 = s1.Px1;
					s2.UV1x3 = s1.UV1x1;
					s2.UV2x3 = s1.UV2x1;
					s2.UV3x3 = s1.UV3x1;
					s2.UV4x3 = s1.UV4x1;
					s2.Normalx3 = s1.Normalx1;

					RefineTriangleBySideLength(s1, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
					RefineTriangleBySideLength(s2, meshDatas, ref activeMeshData, maxSideLength, maximumVertexCount);
				}
			}
		}
	}
}
