/*
 * Holds start and end indices of a vertex range and a triangle range. Empty uses starts of -1 and
 * ends of -2, so IsEmpty reports it. IsEmpty is true whenever a start is negative or an end lies
 * before its start, while equal start and end count as non-empty.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// Mesh part information.
	/// </summary>
	public struct MeshPart
	{
		public static readonly MeshPart Empty = new MeshPart() { StartVertexIndex = -1, EndVertexIndex = -2, StartTriangleIndex = -1, EndTriangleIndex = -2 };

		public int StartVertexIndex;
		public int EndVertexIndex;
		public int StartTriangleIndex;
		public int EndTriangleIndex;

		public Range2I VertexIndexRange
		{
			get
			{
				return new Range2I(StartVertexIndex, EndVertexIndex);
			}
		}

		public Range2I TriangleIndexRange
		{
			get
			{
				return new Range2I(StartTriangleIndex, EndTriangleIndex);
			}
		}

		public bool IsEmpty
		{
			get
			{
				return StartVertexIndex < 0 || EndVertexIndex < StartVertexIndex || StartTriangleIndex < 0 || EndTriangleIndex < StartTriangleIndex;
			}
		}
	}
}
