/*
 * Ray with an origin and a direction, normalized by RayDirection3D, which also records the
 * component signs.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Ray3D
    {
        public Point3D Origin;
        public RayDirection3D RayDirection;

        public Ray3D(Point3D origin, Point3D direction)
        {
            Origin = origin;
            RayDirection = new RayDirection3D(direction);
        }
    }
}
