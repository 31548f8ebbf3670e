/*
 * Builds prism meshes from a footprint (floor, facade walls and roof) and gives the walls UVs that
 * tile a window texture. The first MakeMeshVector3 overload centres the footprint on its
 * bounding-box midpoint at the lowest Y, triangulates the roof, builds the walls and then calls
 * StandardWindowUVBuilder. The second overload does the same geometry on an XZ footprint between
 * two heights, with no UVs. StandardWindowUVBuilder splits the facade triangles into flat,
 * connected surfaces. It fills one UV set with each surface's window mapping and a second set with
 * one randomly chosen value shared by all vertices the triangles use.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using SU = UnityEngine.Mathf;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	public sealed class Extruder
	{
		/// <summary>
		/// Needs at least one vertex, because the bounding box starts from element 0.
		/// </summary>
		public static void MakeMeshVector3(IList<Point3D> cleanedVertices, double height, ITriangulatorXZD triangulator, out MeshVector3 floor, out MeshVector3 facade, out MeshVector3 roof, out Vector3 pivot)
		{
			Point3D min = cleanedVertices[0];
			Point3D max = cleanedVertices[0];

			for (int i = 1; i < cleanedVertices.Count; i++)
			{
				min = Point3D.Min(min, cleanedVertices[i]);
				max = Point3D.Max(max, cleanedVertices[i]);
			}

			// The base level is the lowest Y of any vertex, so the pivot sits at ground level
			// rather than at the box centre.
			double zero = min.Y;
			List<PointXZD> cleanedProjectedVertices = new List<PointXZD>();

			// Example: X from 10 to 20 and Z from 0 to 4 gives a centre of (15, minY, 2), so the
			// projected footprint spans X -5..5 and Z -2..2.
			Point3D centerPoint = (0.5 * (min + max)).WithY(zero);
			pivot = centerPoint.CastToVector3();
			for (int i = 0; i < cleanedVertices.Count; i++)
			{
				cleanedProjectedVertices.Add(new PointXZD(
					cleanedVertices[i].X - centerPoint.X,
					cleanedVertices[i].Z - centerPoint.Z));
			}

			roof = MeshVector3.Triangulate(cleanedProjectedVertices, (float)height, triangulator);
			roof.UV2 = Extensions.CreateVector2Array(roof.Vertices.Length);
			roof.UV3 = Extensions.CreateVector2Array(roof.Vertices.Length);

			facade = MeshVector3.CreateFacade(cleanedProjectedVertices, new Range2D(0d, height));

			// IgnoreHeightPass makes the UV builder map walls even when they are lower than one
			// texture height; with the default, such walls are skipped.
			StandardWindowUVBuilder.ConstructWindowUV(facade, new WindowUVBuilderParameters()
			{
				IgnoreHeightPass = true
			});

			// The floor is a clone of the roof with reversed triangles, flattened to Y 0, while
			// the roof sits at the given height.
			floor = roof.ReversedTriangleClone();
			floor.Vertices.SetY(0.0f);
		}

		/// <summary>
		/// Takes an XZ footprint that is already positioned, with no recentring and no pivot; the
		/// roof sits at yRange.Max, the floor at yRange.Min and the walls span the range.
		/// </summary>
		public static void MakeMeshVector3(IList<PointXZD> cleanedVertices, Range2D yRange, ITriangulatorXZD triangulator, out MeshVector3 floor, out MeshVector3 facade, out MeshVector3 roof)
		{
			float min = (float)yRange.Min;
			float max = (float)yRange.Max;

			roof = MeshVector3.Triangulate(cleanedVertices, max, triangulator);
			facade = MeshVector3.CreateFacade(cleanedVertices, yRange);

			floor = roof.ReversedTriangleClone();
			floor.Vertices.SetY(min);
		}
	}

	/// <summary>
	/// Options for the window UV mapping; Default leaves the height test on, so walls no taller
	/// than one texture height get no window UVs.
	/// </summary>
	public struct WindowUVBuilderParameters
	{
		public static readonly WindowUVBuilderParameters Default = new WindowUVBuilderParameters()
		{
			IgnoreHeightPass = false,
		};

		public bool IgnoreHeightPass;
	}

	public static class StandardWindowUVBuilder
	{
		/// <summary>
		/// Flat list of vertex indices, three per triangle, for triangles whose normals point the
		/// same way as Normal, which is the first triangle's normal.
		/// </summary>
		class TriangleNormalGroup : List<int>
		{
			public readonly Point3D Normal;
			public TriangleNormalGroup(Point3D normal)
			{
				this.Normal = normal;
			}
		}

		/// <summary>
		/// Works in two passes. First it buckets triangles by normal direction. Then, inside each
		/// bucket, it splits the triangles into surfaces that touch through nearby vertices. Each
		/// surface keeps its bucket's normal.
		/// </summary>
		public static List<BuildingMeshSurface> GroupSurfaces(Point3D[] meshVertices, int[] meshTriangles)
		{
			double sameDirectionEpsilon = StandardGroupSurfacesSameDirectionEpsilon;
			double sameVertexEpsilon = StandardGroupSurfacesSameVertexEpsilon;

			var allGroups = new List<BuildingMeshSurface>();
			var requestedGroups = new List<TriangleNormalGroup>();
			for (int i = 0; i < meshTriangles.Length; i += 3)
			{
				Point3D v1, v2, v3;
				Point3D n;
				bool foundGroup = false;

				v1 = meshVertices[meshTriangles[i + 0]];
				v2 = meshVertices[meshTriangles[i + 1]];
				v3 = meshVertices[meshTriangles[i + 2]];

				// The cross product is not normalized here; its length grows with the triangle's
				// size.
				n = Point3D.Cross((v3 - v1), (v2 - v1));

				for (int j = 0; j < requestedGroups.Count; j++)
				{
					// A triangle joins the first group whose stored normal has a dot product
					// within 0.005 of 1 with its own normal. Example: a dot of 0.997 joins, while
					// 0.99 starts a new group.
					if (Math.Abs(Point3D.Dot(requestedGroups[j].Normal, n) - 1.0) < sameDirectionEpsilon)
					{
						requestedGroups[j].Add(meshTriangles[i]);
						requestedGroups[j].Add(meshTriangles[i + 1]);
						requestedGroups[j].Add(meshTriangles[i + 2]);
						foundGroup = true;
						break;
					}
				}

				if (!foundGroup)
				{
					var g = new TriangleNormalGroup(n);
					g.Add(meshTriangles[i]);
					g.Add(meshTriangles[i + 1]);
					g.Add(meshTriangles[i + 2]);
					requestedGroups.Add(g);
				}
			}

			for (int k = 0; k < requestedGroups.Count; ++k)
			{
				var localAllGroups = new List<BuildingMeshSurface>();
				// Takes triangles from the front of the bucket one at a time until the bucket is
				// empty.
				while (requestedGroups[k].Count > 0)
				{
					Point3D p1 = meshVertices[requestedGroups[k][0]];
					Point3D p2 = meshVertices[requestedGroups[k][1]];
					Point3D p3 = meshVertices[requestedGroups[k][2]];

					bool found = false;
					BuildingMeshSurface findedGroup = null;
					for (int i = 0; i < localAllGroups.Count; i++)
					{
						for (int j = 0; j < localAllGroups[i].Triangles.Count; j += 3)
						{
							Point3D q1 = meshVertices[localAllGroups[i].Triangles[j]];
							Point3D q2 = meshVertices[localAllGroups[i].Triangles[j + 1]];
							Point3D q3 = meshVertices[localAllGroups[i].Triangles[j + 2]];

							// The condition holds when any of the nine vertex pairs between the
							// two triangles lies closer than sameVertexEpsilon. The search stops
							// at the first surface that matches.
							if (true
								&& Point3D.Distance(p1, q1) < sameVertexEpsilon
								|| Point3D.Distance(p1, q2) < sameVertexEpsilon
								|| Point3D.Distance(p1, q3) < sameVertexEpsilon
								|| Point3D.Distance(p2, q1) < sameVertexEpsilon
								|| Point3D.Distance(p2, q2) < sameVertexEpsilon
								|| Point3D.Distance(p2, q3) < sameVertexEpsilon
								|| Point3D.Distance(p3, q1) < sameVertexEpsilon
								|| Point3D.Distance(p3, q2) < sameVertexEpsilon
								|| Point3D.Distance(p3, q3) < sameVertexEpsilon)
							{
								found = true;
								findedGroup = localAllGroups[i];
								break;
							}
						}
						if (found)
						{
							break;
						}
					}

					// A triangle that touches no existing surface in this bucket starts a new
					// surface. Surfaces are never merged later, so the grouping depends on
					// triangle order.
					if (findedGroup == null)
					{
						findedGroup = new BuildingMeshSurface(requestedGroups[k].Normal);
						allGroups.Add(findedGroup);
						localAllGroups.Add(findedGroup);
					}

					findedGroup.Triangles.Add(requestedGroups[k][0]);
					findedGroup.Triangles.Add(requestedGroups[k][1]);
					findedGroup.Triangles.Add(requestedGroups[k][2]);
					// The three removals drop the triangle just copied; they must come after the
					// copy, which reads indices 0..2.
					requestedGroups[k].RemoveAt(0);
					requestedGroups[k].RemoveAt(0);
					requestedGroups[k].RemoveAt(0);
				}
			}

			return allGroups;
		}

		/// <summary>
		/// World-unit width and height covered by one texture repeat. The height also sets the
		/// floor height used to compute floorCount.
		/// </summary>
		public static readonly Point2D StandardTextureWorldSize = new Point2D(12.549019607843137254901960784314,3);
		public static readonly double StandardMinimumWorldDistanceToSide = 1.0;

		/// <summary>
		/// South-west and north-east corners of the window area, in texture UV space.
		/// </summary>
		public static readonly Point2D StandardWindowUVSouthWest = new Point2D(0.33125, 0.261437908496732);
		public static readonly Point2D StandardWindowUVNorthEast = new Point2D(0.659375, 230.0 / 255.0);

		public static readonly double StandardGroupSurfacesSameDirectionEpsilon = 0.005;
		public static readonly double StandardGroupSurfacesSameVertexEpsilon = 0.001;

		/// <summary>
		/// Seeded from the tick count, so the UV3 variant chosen for each mesh changes from run to
		/// run.
		/// </summary>
		static System.Random randomizer = new System.Random(Environment.TickCount);

		/// <summary>
		/// Fills two UV channels for the whole mesh. UV3 gets one of three constant values, picked
		/// at random, for every vertex the triangles reference. UV2 gets the per-surface window
		/// mapping, which each grouped surface writes into UVSet1 at its own vertex indices.
		/// </summary>
		public static void ConstructWindowUV(this MeshVector3 mesh, WindowUVBuilderParameters parameters)
		{
			Point3D[] vertices = mesh.Vertices.CastToPoint3DArray();
			int[] triangles = mesh.Triangles;
			Point2D[] UVSet1 = Extensions.CreatePoint2DArray(vertices.Length);
			Point2D[] UVSet2 = Extensions.CreatePoint2DArray(vertices.Length);

			// Next(0, 3) returns 0, 1 or 2, which selects one of the three UV3 values below.
			int r = randomizer.Next(0, 3);

			Point2D UV2;
			if (r == 0)
			{
				UV2 = new Point2D(0.0, 1.0);
			}
			else if (r == 1)
			{
				UV2 = new Point2D(1.0, 0.0);
			}
			else
			{
				UV2 = new Point2D(1.0, 1.0);
			}

			for (int i = 0; i < triangles.Length; i++)
			{
				UVSet2[triangles[i]] = UV2;
			}

			var groups = GroupSurfaces(vertices, triangles);

			for (int i = 0; i < groups.Count; i++)
			{
				double floorCount;
				int triangleCount;

				// The floor and triangle counts each surface reports are not used here.
				groups[i].ConstructWindowUV(vertices, UVSet1, parameters, out floorCount, out triangleCount);
			}

			mesh.UV2 = UVSet1.CastToVector2Array();
			mesh.UV3 = UVSet2.CastToVector2Array();
		}

		/// <summary>
		/// Turns one surface's projected coordinates (X along the wall, Y upward, in world units,
		/// up to projectedNorthEast) into UVs written to target at each dictionary key. Returns
		/// false and leaves target untouched when the wall is no taller than one texture height and
		/// the height test is not ignored.
		/// </summary>
		public static bool ConstructWindowUV(Dictionary<int, Point2D> projectedSurfaceVertices, Point2D projectedNorthEast, Point2D[] target, WindowUVBuilderParameters parameters, out int floorCount)
		{
			bool successfull = false;
			Point2D textureWorldSize = StandardTextureWorldSize;
			double minimumWorldDistanceToSide = StandardMinimumWorldDistanceToSide;
			Point2D windowUVSouthWest = StandardWindowUVSouthWest;
			Point2D windowUVNorthEast = StandardWindowUVNorthEast;

			Point2D worldWindowUVSouthWest = new Point2D(windowUVSouthWest.X * textureWorldSize.X, windowUVSouthWest.Y * textureWorldSize.Y);
			Point2D worldWindowUVNorthEast = new Point2D(windowUVNorthEast.X * textureWorldSize.X, windowUVNorthEast.Y * textureWorldSize.Y);
			Point2D worldUVDifference = worldWindowUVNorthEast - worldWindowUVSouthWest;
			// Smallest wall that can hold one window span with minimumWorldDistanceToSide of
			// margin on each side.
			Point2D objectMinimumWorldSize = worldUVDifference + 2.0 * minimumWorldDistanceToSide * Point2D.One;
			floorCount = 1;
			
			if (projectedNorthEast.Y > textureWorldSize.Y || parameters.IgnoreHeightPass)
			{
				// Example: a wall 7.4 high gives 7.4 / 3 ≈ 2.47, which rounds to 2 floors. A wall
				// 1 high rounds to 0, and the Max raises it to 1.
				floorCount = Math.Max(1, MathTopology.RoundToInt32(projectedNorthEast.Y / textureWorldSize.Y));
				double floorCountD = floorCount;
				// Wide walls: the X mapping is repeated and shifted so the window pattern sits
				// between equal margins.
				if (projectedNorthEast.X >= objectMinimumWorldSize.X)
				{
					// repeatCount.X is the number of whole extra texture widths that fit beyond
					// the minimum size.
					Point2D repeatCount = new Point2D(MathTopology.FloorToInt32((projectedNorthEast.X - objectMinimumWorldSize.X) / textureWorldSize.X), (projectedNorthEast.Y - objectMinimumWorldSize.Y) / textureWorldSize.Y);

					Point2D repeatedNorthEast = new Point2D(repeatCount.X * textureWorldSize.X + worldUVDifference.X, repeatCount.Y * textureWorldSize.Y + worldUVDifference.Y);
					Point2D repeatOffset = projectedNorthEast - repeatedNorthEast;

					foreach (KeyValuePair<int, Point2D> pair in projectedSurfaceVertices)
					{
						Point2D projOut = pair.Value;
						// repeatOffset.X is the width left over after those repeats and one window
						// span. Shifting by half of it puts the first window's left edge at x =
						// repeatOffset.X / 2 and the last window's right edge at repeatOffset.X /
						// 2 from the far end.
						projOut.X = (projOut.X + worldWindowUVSouthWest.X - repeatOffset.X / 2.0) / textureWorldSize.X;
						// V runs from 0 at the bottom to floorCount at projectedNorthEast.Y, so
						// the texture repeats once per floor; in the 7.4 example, the top maps to
						// 2.
						projOut.Y = (projOut.Y * floorCountD) / projectedNorthEast.Y;

						target[pair.Key] = projOut;
					}

					successfull = true;
				}
				else
				{
					// Stays at double.MinValue for an empty dictionary, so the rescale below is
					// skipped.
					double max = double.MinValue;
					foreach (KeyValuePair<int, Point2D> pair in projectedSurfaceVertices)
					{
						Point2D projOut = pair.Value;
						projOut.X = projOut.X / textureWorldSize.X;
						projOut.Y = (projOut.Y * floorCountD) / projectedNorthEast.Y;

						target[pair.Key] = projOut;
						max = Math.Max(projOut.X, max);
					}

					// Rescales U so the largest value equals the window's south-west U, which
					// keeps a narrow wall from reaching the window area.
					if (max > windowUVSouthWest.X)
					{
						foreach (KeyValuePair<int, Point2D> pair in projectedSurfaceVertices)
						{
							Point2D projOut = target[pair.Key];
							projOut.X = projOut.X * windowUVSouthWest.X / max;
							target[pair.Key] = projOut;
						}
					}

					successfull = true;
				}
			}

			return successfull;
		}
	}
}
