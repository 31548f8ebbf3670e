/*
 * Cylinder described by its axis segment A and radius R.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct Cylinder3D
    {
        public LineSegment3D A;
        public double R;

        public Cylinder3D(Point3D p1, Point3D p2, double r)
        {
            this.A = new LineSegment3D { P0 = p1, P1 = p2 };
            this.R = r;
        }

        public override string ToString() => A.ToString() + "[" + R.ToString() + "]";
    }
}
