/*
 * Offers static geometry helpers for point lists: a bounding box, and the area-weighted centroid
 * of a closed polygon in the XY plane for Point2D or the XZ plane for Point3D. The polygon is
 * treated as closed, with an edge from the last point back to the first. The area comes back
 * signed, its sign following the winding order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public class Point2DList : List<Point2D>
    {
        public static Box2D BoundingBoxOf(IList<Point2D> polygon)
        {
            // Starts from the first point and folds each point through Point2D.Min and Max; an
            // empty list gives a zero-size box at the origin.
            if (polygon.Count > 0)
            {
                Point2D min = polygon[0], max = min;
                for (int i = 0; i < polygon.Count; i++)
                {
                    Point2D p = polygon[i];
                    min = Point2D.Min(min, p);
                    max = Point2D.Max(max, p);
                }
                return new Box2D(min, max);
            }
            return new Box2D(Point2D.Zero, Point2D.Zero);
        }
        public static Point2D CentroidOfPolygon(IList<Point2D> polygon, out double area)
        {
            int N = polygon.Count;
            Point2D C = new Point2D(0d, 0d);
            double F;
            area = 0d;

            // Fewer than three points have no area: no points give the origin, one point gives
            // itself and two give their midpoint, all with area 0.
            if (N == 0)
            { }
            else if (N == 1)
                C = polygon[0];
            else if (N == 2)
                C = 0.5 * (polygon[0] + polygon[1]);
            else
            {
                Point2D current, next;
                int i = 0;
                // Shoelace sums: each edge's cross term F adds to twice the area and weights that
                // edge's coordinates for the centroid. For the square (0,0),(1,0),(1,1),(0,1), F
                // is 0, 1, 1 and 0, so the area is 1 and both sums are 3, giving (0.5, 0.5).
                for (i = 0; i < N - 1; i++)
                {
                    current = polygon[i];
                    next = polygon[i + 1];
                    F = current.X * next.Y - next.X * current.Y;
                    area += F;
                    C.X += (current.X + next.X) * F;
                    C.Y += (current.Y + next.Y) * F;
                }
                current = polygon[i];
                next = polygon[0];
                F = current.X * next.Y - next.X * current.Y;
                area += F;
                C.X += (current.X + next.X) * F;
                C.Y += (current.Y + next.Y) * F;

                area *= 0.5;
                C.X /= 6d * area;
                C.Y /= 6d * area;
            }

            return C;
        }

        public static Point3D CentroidOfPolygonXZ(IList<Point3D> polygon, out double area)
        {
            int N = polygon.Count;
            // With three or more points, Y stays 0, because only X and Z are accumulated.
            Point3D C = Point3D.Zero;
            double F;
            area = 0d;

            if (N == 0)
            { }
            else if (N == 1)
                C = polygon[0];
            else if (N == 2)
                C = 0.5 * (polygon[0] + polygon[1]);
            else
            {
                Point3D current, next;
                int i = 0;
                for (i = 0; i < N - 1; i++)
                {
                    current = polygon[i];
                    next = polygon[i + 1];
                    F = current.X * next.Z - next.X * current.Z;
                    area += F;
                    C.X += (current.X + next.X) * F;
                    C.Z += (current.Z + next.Z) * F;
                }
                current = polygon[i];
                next = polygon[0];
                F = current.X * next.Z - next.X * current.Z;
                area += F;
                C.X += (current.X + next.X) * F;
                C.Z += (current.Z + next.Z) * F;

                area *= 0.5;
                // A near-zero area, as with collinear points, skips the division.
                if (Math.Abs(area) > MathTopology.REASONABLE_EPSILON)
                {
                    C.X /= 6d * area;
                    C.Z /= 6d * area;
                }
            }

            return C;
        }
    }
}
