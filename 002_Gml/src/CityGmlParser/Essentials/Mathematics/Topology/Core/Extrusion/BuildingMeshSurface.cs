using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	/// <summary>
	/// Connected triangles of a building mesh that face one way (a facade side): Triangles holds vertex indices, three a triangle.
	/// </summary>
	public sealed class BuildingMeshSurface
	{
		public readonly Point3D Normal;
		public readonly List<int> Triangles = new List<int>();

		public BuildingMeshSurface(Point3D normal)
		{
			this.Normal = normal;
		}

		/// <summary>
		/// Lays the window texture on this surface: its vertices, projected onto the wall (X along it, Y up) from the
		/// lower left corner, get their UV in <paramref name="target"/>. <paramref name="triangleCount"/> is the triangle count.
		/// </summary>
		public bool ConstructWindowUV(Point3D[] vertices, Point2D[] target, WindowUVBuilderParameters parameters, out double floorCount, out int triangleCount)
		{
			// Up × normal gives the horizontal direction along the wall, which becomes the U axis.
			Point3D along = Point3D.CrossReturnNormalized(new Point3D(0.0, 1.0, 0.0), this.Normal);
			Dictionary<int, Point2D> projected = new Dictionary<int, Point2D>();
			// Shared vertex indices appear in several triangles; the dictionary projects each
			// vertex once.
			foreach (int i in this.Triangles)
				projected[i] = new Point2D(Point3D.Dot(along, vertices[i]), vertices[i].Y);
			Point2D min = new Point2D(double.MaxValue, double.MaxValue), max = -1.0 * min;
			foreach (Point2D p in projected.Values)
			{
				min = Point2D.Min(min, p);
				max = Point2D.Max(max, p);
			}
			// Iterates over a copy of the keys because writing into the dictionary while
			// enumerating it can throw.
			foreach (int i in new List<int>(projected.Keys))
				projected[i] = projected[i] - min;
			int floors;
			// After the shift the points span (0, 0) to max − min, which is passed as the surface
			// size.
			bool successful = StandardWindowUVBuilder.ConstructWindowUV(projected, max - min, target, parameters, out floors);
			floorCount = floors;
			triangleCount = this.Triangles.Count / 3;
			return successful;
		}
	}
}
