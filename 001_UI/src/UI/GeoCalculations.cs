/*
 * Computes plan-view measures of polygons given as closed rings of Point3D, with X and Z as the
 * plane: an unsigned area, a per-axis minimum point, and a centroid whose shoelace sums are
 * divided by that area.
 */
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace UI
{
    public class GeoCalculations
    {
        public static double CalculateAreaOfPolygon(List<Point3D> points)
        {
            int nVert;
            double area = 0;

            // A closed ring repeats its first point at the end, so fewer than four points cannot
            // enclose an area and -1 is returned.
            if (points.Count < 4)
                return -1;

            Point3D minimumPoint = CalculateMinPoint(points);

            nVert = points.Count;
            for (int i = 0; i < nVert - 1; i++)
            {
                Point3D p1 = points[i];
                Point3D p2 = points[i + 1];

                // Trapezoid sum over each edge, on coordinates shifted by the minimum point; the
                // unit square (0,0),(1,0),(1,1),(0,1),(0,0) in X,Z sums to -1 and is returned as
                // 1.
                area = area + (p2.X - minimumPoint.X - (p1.X - minimumPoint.X)) * ((p2.Z - minimumPoint.Z) + (p1.Z - minimumPoint.Z)) / 2;
            }

            return Math.Abs(area);
        }

        public static Point3D CalculateMinPoint(List<Point3D> points)
        {
            if (points.Count < 2)
                return new Point3D(-1, -1, -1);

            double minX = 100000000000;
            double minY = 100000000000;
            double minZ = 100000000000;

            foreach (Point3D point in points)
            {
                if (point.X < minX) minX = point.X;
                if (point.Y < minY) minY = point.Y;
                if (point.Z < minZ) minZ = point.Z;
            }

            return new Point3D(minX, minY, minZ);
        }

        public static Point3D CalculateCentroidOfPolygon(List<Point3D> pts)
        {
            if (pts.Count < 4)
                return new Point3D(-1, -1, -1);

            double cx = 0, cy = 0;

            int nVert = pts.Count;
            double factor;

            for (int i = 0; i < nVert - 1; i++)
            {
                // Cross product of consecutive vertices; for that unit square the cx and cy sums
                // each reach 3, and 3/(6*1) gives the centroid (0.5, 0.5).
                factor = (pts[i].X * pts[i + 1].Z - pts[i + 1].X * pts[i].Z);

                cx += (pts[i].X + pts[i + 1].X) * factor;
                cy += (pts[i].Z + pts[i + 1].Z) * factor;
            }

            double area = GeoCalculations.CalculateAreaOfPolygon(pts);

            cx /= (6 * area);
            cy /= (6 * area);

            // The area is unsigned, so the ring's orientation sign stays on both sums; when cx
            // comes out negative, both are negated together.
            if (cx < 0)
            {
                cx = -cx; cy = -cy;
            }

            return new Point3D(cx, pts[0].Y, cy);
        }
    }
}
