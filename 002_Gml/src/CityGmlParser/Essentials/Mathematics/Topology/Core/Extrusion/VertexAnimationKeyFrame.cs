/*
 * Value type that pairs a vertex index range, given as its minimum and maximum, with a normalized
 * time; the constructor only stores the three arguments.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core.Extrusion
{
	public struct VertexAnimationKeyFrame
	{
		public int MinimumVertexIndex;
		public int MaximumVertexIndex;
		public double NormalizedTime;

		public VertexAnimationKeyFrame(int minimumVertexIndex, int maximumVertexIndex, double normalizedTime)
		{
			this.MinimumVertexIndex = minimumVertexIndex;
			this.MaximumVertexIndex = maximumVertexIndex;
			this.NormalizedTime = normalizedTime;
		}
	}
}
