/*
 * Holds the pieces of a mesh extruded along a path and assembles them into a MeshVector3. The
 * pieces are a start cap, an end cap, and one vertex ring per key point, with a shared triangle
 * template that joins two consecutive rings. There are also per-segment lengths and left/right
 * pivots per ring. The first MakeMeshVector3 builds the whole extrusion. The second builds it only
 * up to a given distance along the path, interpolates the last ring and places a head transform
 * there. Both append each piece's vertices after the previous ones and shift that piece's template
 * indices by the piece's starting vertex.
 */
using System;
using UnityEngine;
using SU = UnityEngine.Mathf;

using CityGmlParser.Essentials.RandomAccessFrameImplementation;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	public sealed class ExtrusionAnimationSequence
	{
		public Vector3[] StartCapFrameVertices;
		public Int32[] StartCapFrameTriangles;

		public Vector3[] EndCapFrameVertices;
		public Int32[] EndCapFrameTriangles;

		/// <summary>
		/// Per-ring pivot points. The partial build interpolates the left and right ones to place
		/// and size the head.
		/// </summary>
		public Vector3[] MiddleFrameLeftPivots;
		public Vector3[] MiddleFrameRightPivots;
		public Vector3[] MiddleFrameCenterPivots;

		public Vector3[][] MiddleFrameVertices;
		/// <summary>
		/// Indices relative to a block made of ring i's vertices followed by ring i+1's vertices.
		/// </summary>
		public Int32[] MiddleFrameTriangleTemplate;

		public float[][] MiddleFrameVertexDistances;
		/// <summary>
		/// Length of each segment between ring i and ring i+1, so it needs one entry fewer than
		/// MiddleFrameVertices.
		/// </summary>
		public double[] ExtrusionKeyPointDistances;
		public double TotalExtrusionKeyPointDistance;

        /// <summary>
        /// Returns null unless both caps, the rings and the template are all set.
        /// </summary>
        public MeshVector3 MakeMeshVector3()
        {
            MeshVector3 result = null;

            if (StartCapFrameVertices != null && StartCapFrameTriangles != null
                && EndCapFrameVertices != null  && EndCapFrameTriangles != null
                && MiddleFrameVertices != null && MiddleFrameTriangleTemplate != null)
            {
                int VertexCount = 0;
                int TriangleCount = 0;

                VertexCount += StartCapFrameVertices.Length;
                TriangleCount += StartCapFrameTriangles.Length;

                // Each segment gets its own copy of both of its rings, so inner rings appear
                // twice. Example: 3 rings of 8 vertices give 2 segments × 16 = 32 ring vertices.
                for (int i = 0; i < MiddleFrameVertices.Length - 1; i++)
                {
                    VertexCount += MiddleFrameVertices[i].Length;
                    VertexCount += MiddleFrameVertices[i + 1].Length;
                    TriangleCount += MiddleFrameTriangleTemplate.Length;
                }

                VertexCount += EndCapFrameVertices.Length;
                TriangleCount += EndCapFrameTriangles.Length;

                // TriangleCount counts indices, hence the division by 3.
                result = new MeshVector3(VertexCount, TriangleCount / 3);

                int currentVertexIndex = 0;
                int currentTriangleIndex = 0;

                int offset = currentVertexIndex;

                Array.Copy(StartCapFrameVertices, 0, result.Vertices, currentVertexIndex, StartCapFrameVertices.Length);
                currentVertexIndex += StartCapFrameVertices.Length;

                for (int i = 0; i < StartCapFrameTriangles.Length; i++)
                {
                    result.Triangles[currentTriangleIndex++] = StartCapFrameTriangles[i] + offset;
                }


                for (int i = 0; i < MiddleFrameVertices.Length - 1; i++)
                {
                    offset = currentVertexIndex;

                    Array.Copy(MiddleFrameVertices[i], 0, result.Vertices, currentVertexIndex, MiddleFrameVertices[i].Length);
                    currentVertexIndex += MiddleFrameVertices[i].Length;

                    Array.Copy(MiddleFrameVertices[i + 1], 0, result.Vertices, currentVertexIndex, MiddleFrameVertices[i + 1].Length);
                    currentVertexIndex += MiddleFrameVertices[i + 1].Length;

                    for (int j = 0; j < MiddleFrameTriangleTemplate.Length; j++)
                    {
                        result.Triangles[currentTriangleIndex++] = MiddleFrameTriangleTemplate[j] + offset;
                    }
                }

                offset = currentVertexIndex;

                Array.Copy(EndCapFrameVertices, 0, result.Vertices, currentVertexIndex, EndCapFrameVertices.Length);
                currentVertexIndex += EndCapFrameVertices.Length;

                for (int i = 0; i < EndCapFrameTriangles.Length; i++)
                {
                    result.Triangles[currentTriangleIndex++] = EndCapFrameTriangles[i] + offset;
                }
            }

            return result;
        }

		/// <summary>
		/// Builds the extrusion up to totalExtrusionKeyPointDistance along the path into rResult,
		/// and writes the head's position, rotation and scale into headTransformation. A missing
		/// piece or a negative distance leaves rResult empty.
		/// </summary>
		public void MakeMeshVector3(double totalExtrusionKeyPointDistance, MeshVector3 rResult, TransformationVector3 headTransformation)
		{
			if ((
				StartCapFrameVertices != null
				&& StartCapFrameTriangles != null
				&& EndCapFrameVertices != null
				&& EndCapFrameTriangles != null
				&& MiddleFrameVertices != null
				&& MiddleFrameTriangleTemplate != null
				&& totalExtrusionKeyPointDistance >= 0.0))
			{
				int VertexCount = 0;
				int TriangleCount = 0;

				VertexCount += StartCapFrameVertices.Length;
				TriangleCount += StartCapFrameTriangles.Length;

				int currentExtrudedIndex = 0;
				double currentTotalExtrusionKeyPointDistance = totalExtrusionKeyPointDistance;
				// Subtracts whole segment lengths until the remaining distance falls inside a
				// segment. That segment is counted here even though it will be built only partly.
				// Example: lengths [4, 6] and a distance of 7 stop at index 1 with 3 left over. A
				// distance of 10 or more runs past the end.
				for (; currentExtrudedIndex < ExtrusionKeyPointDistances.Length; currentExtrudedIndex++)
				{
					VertexCount += MiddleFrameVertices[currentExtrudedIndex].Length;
					VertexCount += MiddleFrameVertices[currentExtrudedIndex + 1].Length;
					TriangleCount += MiddleFrameTriangleTemplate.Length;

					if (currentTotalExtrusionKeyPointDistance < ExtrusionKeyPointDistances[currentExtrudedIndex])
					{
						break;
					}
					currentTotalExtrusionKeyPointDistance -= ExtrusionKeyPointDistances[currentExtrudedIndex];
				}

				// True when the distance covers the whole path; then the end cap is added instead
				// of a partial segment.
				bool currentExtrudedIsEndCap = currentExtrudedIndex >= ExtrusionKeyPointDistances.Length;

				if (currentExtrudedIsEndCap)
				{
					VertexCount += EndCapFrameVertices.Length;
					TriangleCount += EndCapFrameTriangles.Length;
				}

				rResult.Resize(VertexCount, TriangleCount / 3);

				int currentVertexIndex = 0;
				int currentTriangleIndex = 0;

				int offset = currentVertexIndex;

				Array.Copy(StartCapFrameVertices, 0, rResult.Vertices, currentVertexIndex, StartCapFrameVertices.Length);
				currentVertexIndex += StartCapFrameVertices.Length;

				for (int i = 0; i < StartCapFrameTriangles.Length; i++)
				{
					rResult.Triangles[currentTriangleIndex++] = StartCapFrameTriangles[i] + offset;
				}


				// Segments before the current one are copied in full.
				for (int i = 0; i < currentExtrudedIndex; i++)
				{
					offset = currentVertexIndex;

					Array.Copy(MiddleFrameVertices[i], 0, rResult.Vertices, currentVertexIndex, MiddleFrameVertices[i].Length);
					currentVertexIndex += MiddleFrameVertices[i].Length;

					Array.Copy(MiddleFrameVertices[i + 1], 0, rResult.Vertices, currentVertexIndex, MiddleFrameVertices[i + 1].Length);
					currentVertexIndex += MiddleFrameVertices[i + 1].Length;

					for (int j = 0; j < MiddleFrameTriangleTemplate.Length; j++)
					{
						rResult.Triangles[currentTriangleIndex++] = MiddleFrameTriangleTemplate[j] + offset;
					}
				}

				// The partial segment copies ring i as it is, then writes an interpolated ring at
				// fraction t toward ring i+1.
				if (!currentExtrudedIsEndCap)
				{
					offset = currentVertexIndex;

					Array.Copy(MiddleFrameVertices[currentExtrudedIndex], 0, rResult.Vertices, currentVertexIndex, MiddleFrameVertices[currentExtrudedIndex].Length);
					currentVertexIndex += MiddleFrameVertices[currentExtrudedIndex].Length;

					float t = 0.0f;
					// A zero-length segment gives t = 0, which avoids dividing by zero. In the
					// example above, t = 3 / 6 = 0.5.
					if (ExtrusionKeyPointDistances[currentExtrudedIndex] > double.Epsilon)
					{
						t = (float)(currentTotalExtrusionKeyPointDistance / ExtrusionKeyPointDistances[currentExtrudedIndex]);
					}

					Vector3 displacement;

					displacement = MiddleFrameLeftPivots[currentExtrudedIndex + 1] - MiddleFrameLeftPivots[currentExtrudedIndex];
					Vector3 leftPivot = (MiddleFrameLeftPivots[currentExtrudedIndex] + t * displacement);

					displacement = MiddleFrameRightPivots[currentExtrudedIndex + 1] - MiddleFrameRightPivots[currentExtrudedIndex];
					Vector3 rightPivot = (MiddleFrameRightPivots[currentExtrudedIndex] + t * displacement);

					// headTransformation is written only in this branch; once the end cap is
					// reached, it keeps its earlier values.
					headTransformation.Position = 0.5f * (rightPivot + leftPivot);

					// The forward direction is horizontal and at right angles to the line from the
					// left pivot to the right pivot.
					Vector3 forward = Vector3.Cross(Vector3.up, (rightPivot - leftPivot)).normalized;
					if (forward.sqrMagnitude < 0.5f)
					{
						headTransformation.Rotation = Quaternion.LookRotation(forward, Vector3.up);
					}
					else
					{
						headTransformation.Rotation = Quaternion.LookRotation(forward, Vector3.up);
					}

					// The X scale follows the ring width between the pivots; Y and Z stay at 1.
					headTransformation.Scale = new Vector3(Vector3.Distance(leftPivot, rightPivot), 1f, 1f);

					// Reads the same index i from both rings, so rings i and i+1 must have the
					// same vertex count.
					for (int i = 0; i < MiddleFrameVertices[currentExtrudedIndex + 1].Length; i++)
					{
						displacement = t * (MiddleFrameVertices[currentExtrudedIndex + 1][i] - MiddleFrameVertices[currentExtrudedIndex][i]);
						rResult.Vertices[currentVertexIndex + i] = MiddleFrameVertices[currentExtrudedIndex][i] + displacement;
					}
					currentVertexIndex += MiddleFrameVertices[currentExtrudedIndex + 1].Length;

					for (int j = 0; j < MiddleFrameTriangleTemplate.Length; j++)
					{
						rResult.Triangles[currentTriangleIndex++] = MiddleFrameTriangleTemplate[j] + offset;
					}
				}
				else
				{
					// The whole path is covered, so the end cap closes the mesh after the last
					// full segment.
					offset = currentVertexIndex;

					Array.Copy(EndCapFrameVertices, 0, rResult.Vertices, currentVertexIndex, EndCapFrameVertices.Length);
					currentVertexIndex += EndCapFrameVertices.Length;

					for (int i = 0; i < EndCapFrameTriangles.Length; i++)
					{
						rResult.Triangles[currentTriangleIndex++] = EndCapFrameTriangles[i] + offset;
					}
				}
			}
			else
			{
				rResult.Resize(0, 0);
			}
        }
    }
}
