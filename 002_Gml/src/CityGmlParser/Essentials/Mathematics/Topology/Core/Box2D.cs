/*
 * Axis-aligned 2D box stored as its Min and Max corners; nothing enforces Min ≤ Max.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Box2D
    {
        public Point2D Min;
        public Point2D Max;

        public Box2D(Point2D min, Point2D max)
        {
            Min = min;
            Max = max;
        }
    }
}
