// Replacement for Triangle.NET (the CodePlex beta API that 002_Gml was written against; no package is served here):
// only the members Gml.Polygon uses. The triangulation itself is done by NetTopologySuite.
namespace CityGmlParser.External.Library.CG.TriangleNet.Core.Data
{
	/// <summary>A triangle of a mesh: indices of its corners in the input points, counter-clockwise.</summary>
	public class Triangle
	{
		public int P0 { get; }
		public int P1 { get; }
		public int P2 { get; }

		public Triangle(int p0, int p1, int p2)
		{
			P0 = p0;
			P1 = p1;
			P2 = p2;
		}
	}
}
