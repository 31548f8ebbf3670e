namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct LineSegmentXZD
    {
        public PointXZD P0;
        public PointXZD P1;

        public LineSegmentXZD(PointXZD p0, PointXZD p1)
        {
            P0 = p0;
            P1 = p1;
        }

        /// <summary>
        /// The point where the two segments meet, or null when they don't (parallel segments count as not meeting).
        /// </summary>
        public static PointXZD? Intersection(LineSegmentXZD a, LineSegmentXZD b)
        {
            PointXZD r = a.P1 - a.P0, s = b.P1 - b.P0, q = b.P0 - a.P0;
            double denominator = r.X * s.Z - r.Z * s.X;
            if (denominator == 0.0)
                return null;
            double t = (q.X * s.Z - q.Z * s.X) / denominator, u = (q.X * r.Z - q.Z * r.X) / denominator;
            if (t < 0.0 || t > 1.0 || u < 0.0 || u > 1.0)
                return null;
            return a.P0 + t * r;
        }
    }
}
