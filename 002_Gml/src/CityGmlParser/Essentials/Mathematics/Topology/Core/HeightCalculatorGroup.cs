/*
 * Combines several height calculators by asking every one of them for each point. Each result is
 * folded into MathTopology.Max, starting from null.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class HeightCalculatorGroup : IHeightCalculator
    {
        public readonly List<IHeightCalculator> Queue;

        public HeightCalculatorGroup(ICollection<IHeightCalculator> queue)
        {
            // Copies the constructor collection, so later changes to that collection don't reach
            // the group, although the public Queue list itself can still be edited.
            Queue = new List<IHeightCalculator>(queue);
        }

        public double? Calculate(PointXZD p)
        {
            double? result = null;
            for (int i = 0; i < Queue.Count; i++)
            {
                result = MathTopology.Max(result, Queue[i].Calculate(p));
            }

            return result;
        }
    }
}
