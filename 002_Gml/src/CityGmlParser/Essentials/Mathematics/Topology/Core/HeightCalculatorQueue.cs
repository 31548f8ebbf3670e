/*
 * Asks its height calculators in list order and returns the first non-null height, so earlier
 * entries take priority. It returns null when every calculator fails or the list is empty.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class HeightCalculatorQueue : IHeightCalculator
    {
        public readonly List<IHeightCalculator> Queue;

        public HeightCalculatorQueue(ICollection<IHeightCalculator> queue)
        {
            // A copy of the constructor collection, whose enumeration order fixes the priority.
            Queue = new List<IHeightCalculator>(queue);
        }

        public double? Calculate(PointXZD p)
        {
            for (int i = 0; i < Queue.Count; i++)
            {
                double? result = Queue[i].Calculate(p);

                if (result.HasValue)
                {
                    return result;
                }
            }

            return null;
        }
    }
}
