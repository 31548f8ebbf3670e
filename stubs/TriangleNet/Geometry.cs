// Replacement for Triangle.NET (the CodePlex beta API that 002_Gml was written against; no package is served here):
// only the members Gml.Polygon uses. The triangulation itself is done by NetTopologySuite.
using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace CityGmlParser.External.Library.CG.TriangleNet.Core.Geometry
{
	/// <summary>Points, the segments between them (closed rings) and hole points, in the plane.</summary>
	public class InputGeometry
	{
		internal readonly List<Coordinate> points = new List<Coordinate>();
		/// <summary>Segment start index to end index.</summary>
		internal readonly Dictionary<int, int> segments = new Dictionary<int, int>();
		public readonly List<Coordinate> holes = new List<Coordinate>();

		public void AddPoint(double x, double y)
		{
			points.Add(new Coordinate(x, y));
		}

		public void AddSegment(int p0, int p1)
		{
			segments[p0] = p1;
		}

		/// <summary>Marks the ring around (x, y) as a hole.</summary>
		public void AddHole(double x, double y)
		{
			holes.Add(new Coordinate(x, y));
		}
	}
}
