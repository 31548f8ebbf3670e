/*
 * Tests whether one segment crosses any segment of a point chain in the XZ plane. It returns true
 * at the first pair for which LineSegmentXZD.Intersection reports a value, and false when there is
 * none or the list is empty.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        public static bool Intersects(this IList<PointXZD> sequentialPointList, PointXZD ls1, PointXZD ls2,
            bool autoClose)
        {
            LineSegmentXZD operand = new LineSegmentXZD(ls1, ls2);

            if (autoClose)
            {
                // The modulo turns the last index into the closing segment. For example, 3 points
                // give the segments 0-1, 1-2 and 2-0.
                for (int i = 0; i < sequentialPointList.Count; i++)
                {
                    if (LineSegmentXZD.Intersection(operand, new LineSegmentXZD(
                        sequentialPointList[i], sequentialPointList[(i + 1) % sequentialPointList.Count])).HasValue)
                        return true;
                }
            }
            else
            {
                for (int i = 0; i < sequentialPointList.Count - 1; i++)
                {
                    if (LineSegmentXZD.Intersection(operand, new LineSegmentXZD(
                        sequentialPointList[i], sequentialPointList[i + 1])).HasValue)
                        return true;
                }
            }

            return false;
        }
    }
}
