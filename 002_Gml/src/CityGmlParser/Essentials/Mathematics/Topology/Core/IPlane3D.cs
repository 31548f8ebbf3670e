/*
 * A plane described by one point that lies on it and a normal.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IPlane3D
    {
        Point3D AnyPoint();
        Point3D Normal();
    }
}
