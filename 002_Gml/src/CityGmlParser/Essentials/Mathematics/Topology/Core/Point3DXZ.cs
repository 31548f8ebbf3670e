/*
 * Adds to Point3D a conversion that drops Y and keeps X and Z as a PointXZD.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public partial struct Point3D
    {
        public PointXZD CastToPointXZD() => new PointXZD(X, Z);
    }
}
