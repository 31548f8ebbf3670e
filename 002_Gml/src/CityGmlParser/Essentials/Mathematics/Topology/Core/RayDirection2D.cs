/*
 * Holds a 2D direction; Ray2D stores it already scaled to unit length.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct RayDirection2D
    {
        public Point2D Direction;
    }
}
