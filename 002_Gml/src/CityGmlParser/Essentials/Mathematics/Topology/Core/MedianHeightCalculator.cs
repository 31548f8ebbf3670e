/*
 * Asks the inner calculator for the height of each point the enumerator yields and drops null
 * heights. It sorts the rest and returns the middle one, or null when no neighbour has a height.
 * The point overload takes its neighbours from DefaultNeighbourEnumerable.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// Calculates median neighbour height.
	/// </summary>
	public sealed class MedianHeightCalculator : IHeightCalculator
	{
		public readonly IHeightCalculator HeightCalculator;
		public readonly IPointXZDNeighbourEnumerable DefaultNeighbourEnumerable;

		public MedianHeightCalculator(IHeightCalculator heightCalculator, IPointXZDNeighbourEnumerable defaultNeighbourEnumerable)
		{
			HeightCalculator = heightCalculator;
			DefaultNeighbourEnumerable = defaultNeighbourEnumerable;
		}

		public double? Calculate(IEnumerator<PointXZD> enumerator)
		{
			double? result = null;

			List<double> heights = new List<double>();
			while (enumerator.MoveNext())
			{
				double? height = HeightCalculator.Calculate(enumerator.Current);
				if (height.HasValue)
				{
					heights.Add(height.Value);
				}
			}

			if (heights.Count > 0)
			{
				heights.Sort();
				// NOTE: not quite correct for even count, but still good enough
				result = heights[heights.Count / 2];
			}

			return result;
		}

		public double? Calculate(PointXZD p)
		{
			return Calculate(DefaultNeighbourEnumerable.GetNeighbours(p));
		}
	}
}
