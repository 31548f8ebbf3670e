/*
 * Sweeps a 2D cross-section along a 3D polyline to build a tube-like mesh. Each polyline point
 * gets a horizontal right vector in XZ: the bisector of its neighbour directions inside the line,
 * and a quarter turn of the end segment at the two ends. Each shape point is placed at the
 * polyline point plus shape X times that vector, with shape Y as the vertical part of the offset.
 * Consecutive rings are joined by two triangles per shape edge. Optional caps from a template are
 * placed at the first and last points, the end cap with reversed winding.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	public sealed class ShapeExtruder
	{
		private readonly Point2D[] Shape;
		public readonly Point2D[] CapVerticesTemplate;
		public readonly int[] CapTrianglesTemplate;
		public ShapeExtruder(Point2D[] shape, Point2D[] capVerticesTemplate, int[] capTrianglesTemplate)
		{
			this.Shape = shape;
			this.CapVerticesTemplate = capVerticesTemplate;
			this.CapTrianglesTemplate = capTrianglesTemplate;
		}

		/// <summary>
		/// The right vector at an inner point is the normalized bisector of the unit directions
		/// toward the previous and next points.
		/// </summary>
		public static PointXZD ConstructRightVector(PointXZD previous, PointXZD current, PointXZD next)
		{
			PointXZD n1 = (previous - current).Normalized;
			PointXZD n2 = (next - current).Normalized;
			return PointXZD.NormalizedBisectorOf(n1, n2, CurveOrientation.CounterClockWise);
		}

		/// <summary>
		/// For an end point, the right vector is the segment direction turned a quarter turn
		/// clockwise.
		/// </summary>
		public static PointXZD ConstructRightVector(PointXZD current, PointXZD next)
		{
			return (next - current).RotatedPiOverTwoRadians(CurveOrientation.ClockWise).Normalized;
		}

		/// <summary>
		/// Needs at least two points. With autoClose, the last point is the first point's
		/// predecessor and the first point is the last point's successor. Otherwise each end uses
		/// the perpendicular of its own segment.
		/// </summary>
		public static PointXZD[] ConstructRightVectors(IList<PointXZD> polyline, bool autoClose)
		{
			var result = new PointXZD[polyline.Count];

			{
				int i = 0;
				PointXZD a, b, c, n1, n2;

				if (autoClose)
				{
					a = polyline[polyline.Count - 1];
					b = polyline[i];
					c = polyline[i + 1];
					n1 = (a - b).Normalized;
					n2 = (c - b).Normalized;
					result[i] = PointXZD.NormalizedBisectorOf(n1, n2, CurveOrientation.CounterClockWise);
				}
				else
				{
					b = polyline[i];
					c = polyline[i + 1];
					result[i] = (c - b).RotatedPiOverTwoRadians(CurveOrientation.ClockWise).Normalized;
				}

				i++;

				for (; i < polyline.Count - 1; i++)
				{
					a = polyline[i - 1];
					b = polyline[i];
					c = polyline[i + 1];
					n1 = (a - b).Normalized;
					n2 = (c - b).Normalized;
					result[i] = PointXZD.NormalizedBisectorOf(n1, n2, CurveOrientation.CounterClockWise);
				}

				if (autoClose)
				{
					a = polyline[i - 1];
					b = polyline[i];
					c = polyline[0];
					n1 = (a - b).Normalized;
					n2 = (c - b).Normalized;
					result[i] = PointXZD.NormalizedBisectorOf(n1, n2, CurveOrientation.CounterClockWise);
				}
				else
				{
					b = polyline[i];
					c = polyline[i - 1];
					// The last segment is taken backwards (b to a) and turned counterclockwise,
					// which gives the same side as the clockwise turn used at the start.
					result[i] = (c - b).RotatedPiOverTwoRadians(CurveOrientation.CounterClockWise).Normalized;
				}
			}

			return result;
		}

		/// <summary>
		/// Works the same way as the open (not autoClose) case above, but projects each 3D point
		/// onto XZ, so point heights do not affect the vectors.
		/// </summary>
		private static List<PointXZD> ConstructRightVectors(IList<Point3D> polyline)
		{
			var result = new List<PointXZD>();

			{
				int i = 0;
				PointXZD a = polyline[i].CastToPointXZD();
				PointXZD b = polyline[i + 1].CastToPointXZD();
				PointXZD c;

				result.Add((b - a).RotatedPiOverTwoRadians(CurveOrientation.ClockWise).Normalized);

				i++;
				i = 1;

				for (; i < polyline.Count - 1; i++)
				{
					c = polyline[i - 1].CastToPointXZD();
					a = polyline[i].CastToPointXZD();
					b = polyline[i + 1].CastToPointXZD();

					PointXZD n1 = (c - a).Normalized;
					PointXZD n2 = (b - a).Normalized;

					result.Add(PointXZD.NormalizedBisectorOf(n1, n2, CurveOrientation.CounterClockWise));
				}

				a = polyline[i].CastToPointXZD();
				c = polyline[i - 1].CastToPointXZD();

				result.Add((c - a).RotatedPiOverTwoRadians(CurveOrientation.CounterClockWise).Normalized);
			}

			return result;
		}

		/// <summary>
		/// One ring of Shape.Length vertices per polyline point, plus one cap template per
		/// requested cap.
		/// </summary>
		private int CalculateVertexCount(int polylinePointCount, bool capStart, bool capEnd)
		{
			int result = 0;
			if (capStart)
			{
				result += this.CapVerticesTemplate.Length;
			}
			result += polylinePointCount * this.Shape.Length;
			if (capEnd)
			{
				result += this.CapVerticesTemplate.Length;
			}

			return result;
		}
		/// <summary>
		/// Reserves two triangles per shape edge for each polyline point, and counts the closing
		/// edge too when autoClose is set. Example: a 4-point shape on 5 points with no autoClose
		/// gives 2 × 3 × 5 = 30, plus the cap triangles.
		/// </summary>
		private int CalculateTriangleCount(int polylinePointCount, bool capStart, bool capEnd, bool autoClose)
		{
			int result = 0;
			if (capStart)
			{
				result += this.CapTrianglesTemplate.Length / 3;
			}

			if (autoClose)
			{
				result += 2 * this.Shape.Length * polylinePointCount;
			}
			else
			{
				result += 2 * (this.Shape.Length - 1) * polylinePointCount;
			}

			if (capEnd)
			{
				result += this.CapTrianglesTemplate.Length / 3;
			}

			return result;
		}

		/// <summary>
		/// Returns null for fewer than two points. Here autoClose closes each cross-section ring,
		/// not the path; the path ends always use open-end right vectors.
		/// </summary>
		public MeshVector3 CreateMeshVector3(IList<Point3D> polyline, bool capStart, bool capEnd, bool autoClose)
		{
			MeshVector3 result = null;

			if (polyline.Count > 1)
			{
				result = new MeshVector3(this.CalculateVertexCount(polyline.Count, capStart, capEnd), this.CalculateTriangleCount(polyline.Count, capStart, capEnd, autoClose));

				int vertexIndex = 0;
				int triangleCount = 0;

				int currentCircleIndex;

				List<PointXZD> rightVectors = ConstructRightVectors(polyline);

				// Rings are written one after another, so the next ring's vertices start exactly
				// Shape.Length after the current ring's.
				int shapeOffset = this.Shape.Length;

				if (capStart)
				{
					int i = 0;

					Point3D center = polyline[i];
					PointXZD direction = rightVectors[i];

					currentCircleIndex = vertexIndex;
					for (int j = 0; j < this.CapVerticesTemplate.Length; j++)
					{
						result.Vertices[vertexIndex++] = (center + (this.CapVerticesTemplate[j].X * direction).CastToPoint3DWithY(this.CapVerticesTemplate[j].Y)).CastToVector3();
					}
					// The start cap copies the template winding unchanged.
					for (int j = 0; j < this.CapTrianglesTemplate.Length; j++)
					{
						result.Triangles[triangleCount++] = this.CapTrianglesTemplate[j] + currentCircleIndex;
					}
				}

				for (int i = 0; i < rightVectors.Count; i++)
				{
					currentCircleIndex = vertexIndex;

					Point3D center = polyline[i];
					PointXZD direction = rightVectors[i];

					for (int j = 0; j < this.Shape.Length; j++)
					{
						result.Vertices[vertexIndex++] = (center + (this.Shape[j].X * direction).CastToPoint3DWithY(this.Shape[j].Y)).CastToVector3();
					}

					// The last ring has no next ring to join.
					if (i < rightVectors.Count - 1)
					{
						int j = 0;
						for (; j < this.Shape.Length - 1; j++)
						{
							// Example: a 4-point shape with the ring starting at 10 gives
							// triangles (10, 15, 14) and (10, 11, 15) for its first edge.
							result.Triangles[triangleCount++] = j + currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + j + 1 + currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + j + currentCircleIndex;

							result.Triangles[triangleCount++] = j + currentCircleIndex;
							result.Triangles[triangleCount++] = j + 1 + currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + j + 1 + currentCircleIndex;
						}

						// Joins the last shape point back to point 0, closing the ring into a
						// loop.
						if (autoClose)
						{
							result.Triangles[triangleCount++] = j + currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + j + currentCircleIndex;

							result.Triangles[triangleCount++] = j + currentCircleIndex;
							result.Triangles[triangleCount++] = currentCircleIndex;
							result.Triangles[triangleCount++] = shapeOffset + currentCircleIndex;
						}
					}
				}

				if (capEnd)
				{
					int i = polyline.Count - 1;

					Point3D center = polyline[i];
					PointXZD direction = rightVectors[i];

					currentCircleIndex = vertexIndex;
					for (int j = 0; j < this.CapVerticesTemplate.Length; j++)
					{
						result.Vertices[vertexIndex++] = (center + (this.CapVerticesTemplate[j].X * direction).CastToPoint3DWithY(this.CapVerticesTemplate[j].Y)).CastToVector3();
					}
					// Swapping the second and third indices flips the winding, so the end cap
					// faces the opposite way from the start cap.
					for (int j = 0; j < this.CapTrianglesTemplate.Length; j += 3)
					{
						result.Triangles[triangleCount++] = this.CapTrianglesTemplate[j + 0] + currentCircleIndex;
						result.Triangles[triangleCount++] = this.CapTrianglesTemplate[j + 2] + currentCircleIndex;
						result.Triangles[triangleCount++] = this.CapTrianglesTemplate[j + 1] + currentCircleIndex;
					}
				}
			}

			return result;
		}
	}
}
