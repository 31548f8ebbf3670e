/*
 * Holds a double-precision mesh: Point3D vertices and a flat triangle index array.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public sealed class MeshXYZD
    {
        public Point3D[] Vertices = Point3D.ZeroArray;
        public int[] Triangles = Extensions.ZeroInt32Array;

    }
}
