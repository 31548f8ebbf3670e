/*
 * Line segment between two 3D points; ToString prints it as [P0 - P1].
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct LineSegment3D
    {
        public Point3D P0;
        public Point3D P1;

        public override string ToString() => "[" + P0 + " - " + P1 + "]";
    }
}
