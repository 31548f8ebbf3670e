// Replacement for Triangle.NET (the CodePlex beta API that 002_Gml was written against; no package is served here):
// only the members Gml.Polygon uses. The triangulation itself is done by NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using CityGmlParser.External.Library.CG.TriangleNet.Core.Geometry;
using NetTopologySuite;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Polygon;
using Triangle = CityGmlParser.External.Library.CG.TriangleNet.Core.Data.Triangle;

namespace CityGmlParser.External.Library.CG.TriangleNet.Core
{
	public enum TriangulationAlgorithm
	{
		Incremental
	}

	/// <summary>
	/// Switches of a triangulation. Here the triangles always use the input points only (no Steiner points, so that
	/// the corner indices stay valid) and cover the region bounded by the segments: ConformingDelaunay and Algorithm
	/// choose nothing, and Convex (triangulate the convex hull) is not supported.
	/// </summary>
	public class Behavior
	{
		public bool Convex;
		public bool NoHoles;
		public TriangulationAlgorithm Algorithm;
		public bool ConformingDelaunay;
	}

	public class Mesh
	{
		public readonly Behavior behavior = new Behavior();

		public List<Triangle> Triangles { get; } = new List<Triangle>();

		/// <summary>
		/// Triangulates the ring of largest area less the rings around a hole point (constrained Delaunay
		/// triangulation of NetTopologySuite) and maps the triangles' corners back to the input point indices.
		/// </summary>
		public void Triangulate(InputGeometry input)
		{
			GeometryFactory factory = NtsGeometryServices.Instance.CreateGeometryFactory();
			List<LinearRing> rings = new List<LinearRing>();
			HashSet<int> visited = new HashSet<int>();
			foreach (int start in input.segments.Keys)
			{
				List<Coordinate> ring = new List<Coordinate>();
				for (int i = start; visited.Add(i); i = input.segments[i])
					ring.Add(input.points[i]);
				if (ring.Count > 0)
				{
					ring.Add(ring[0]);
					rings.Add(factory.CreateLinearRing(ring.ToArray()));
				}
			}
			LinearRing shell = rings.OrderByDescending(r => Area.OfRing(r.Coordinates)).First();
			LinearRing[] holes = rings.Where(r => r != shell && !behavior.NoHoles
				&& input.holes.Any(h => factory.CreatePolygon(r).Contains(factory.CreatePoint(h)))).ToArray();

			Dictionary<Coordinate, int> index = new Dictionary<Coordinate, int>();
			for (int i = input.points.Count - 1; i >= 0; i--)
				index[input.points[i]] = i;
			Triangles.Clear();
			NetTopologySuite.Geometries.Geometry triangles = ConstrainedDelaunayTriangulator.Triangulate(factory.CreatePolygon(shell, holes));
			for (int i = 0; i < triangles.NumGeometries; i++)
			{
				Coordinate[] c = triangles.GetGeometryN(i).Coordinates;
				bool ccw = Orientation.IsCCW(c);
				Triangles.Add(new Triangle(index[c[0]], index[ccw ? c[1] : c[2]], index[ccw ? c[2] : c[1]]));
			}
		}
	}
}
