/*
 * Separating-axis overlap tests between a triangle and an axis-aligned box, one in the XZ plane
 * and one in 3D. Both first translate by the box center, so the box becomes the range ±halfSize on
 * each axis. They then project the triangle onto candidate axes and return false as soon as one
 * axis shows the triangle's interval outside the box's projected radius. The 2D test checks the
 * three edge normals and the two coordinate axes. The 3D test checks the nine edge-by-axis cross
 * products, the three coordinate axes and the triangle's plane. Finding no separating axis means
 * the two shapes touch or overlap.
 */
using System;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static partial class Extensions
    {
        #region  xz-Plane

        /// <summary>
        /// The triangle is a struct parameter, so shifting it here leaves the caller's copy
        /// unchanged. The comparisons are strict, so touching counts as intersecting: an edge lying
        /// exactly on the box border returns true.
        /// </summary>
        public static bool HasIntersection(this BoxXZD box, TriangleXZD triangle)
        {
            PointXZD boxCenter = box.Center;

            //Move the box to origin
            box.Min -= boxCenter;
            box.Max -= boxCenter;
            // The half extents are the projection radius of the centred box along X and Z.
            PointXZD boxHalfSize = 0.5 * box.Size;

            //Move the triangle to origin
            triangle.P0 -= boxCenter;
            triangle.P1 -= boxCenter;
            triangle.P2 -= boxCenter;

            //Compute edge vectors for triangle
            TriangleXZD edgeVectors;
            // Edges run P0→P1, P1→P2 and P2→P0, and the tests below project onto their
            // perpendiculars.
            edgeVectors.P0 = triangle.P1 - triangle.P0;
            edgeVectors.P1 = triangle.P2 - triangle.P1;
            edgeVectors.P2 = triangle.P0 - triangle.P2;

            //  Separating axes perpendicular to each triangle edge

            {
                double p0, p2, min, max;

                // Projects onto the edge normal (-e.Z, e.X). Both endpoints of edge 0 project to
                // the same value, so P0 and the opposite vertex P2 are enough to give the
                // triangle's interval.
                p0 = -edgeVectors.P0.Z * triangle.P0.X + edgeVectors.P0.X * triangle.P0.Z;
                p2 = -edgeVectors.P0.Z * triangle.P2.X + edgeVectors.P0.X * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }


                // The box radius on this axis is the sum of the half sizes, each weighted by the
                // absolute normal component. For example, edge (2,0) gives normal (0,2), and with
                // half size (1,1) r is 2, so the triangle's interval must meet [-2,2].
                double r = Math.Abs(edgeVectors.P0.Z) * boxHalfSize.X + Math.Abs(edgeVectors.P0.X) * boxHalfSize.Z;
                // If the triangle lies strictly outside on this axis, a separating line exists and
                // there is no intersection.
                if (min > r || max < -r)
                    return false;


                // Edge 1 runs P1→P2, so P2 already stands for P1's projection and P0 is the only
                // other vertex needed.
                p0 = -edgeVectors.P1.Z * triangle.P0.X + edgeVectors.P1.X * triangle.P0.Z;
                p2 = -edgeVectors.P1.Z * triangle.P2.X + edgeVectors.P1.X * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }


                r = Math.Abs(edgeVectors.P1.Z) * boxHalfSize.X + Math.Abs(edgeVectors.P1.X) * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;


                // Edge 2 runs P2→P0, so P0 covers both of its ends and P1 supplies the rest of the
                // interval.
                p0 = -edgeVectors.P2.Z * triangle.P0.X + edgeVectors.P2.X * triangle.P0.Z;
                p2 = -edgeVectors.P2.Z * triangle.P1.X + edgeVectors.P2.X * triangle.P1.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }

                r = Math.Abs(edgeVectors.P2.Z) * boxHalfSize.X + Math.Abs(edgeVectors.P2.X) * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

            }


            //  Test (AABB triangle overlap):
            //      find min, max of the triangle in each coordinate and compare to the box half size

            {
                // Box face axes: the triangle's X range must overlap [-halfX, halfX]. For example,
                // X values 2, 3 and 4 against halfX 1 give Min 2 > 1, which ends the test.
                Range2D range = MathTopology.MinMax(triangle.P0.X, triangle.P1.X, triangle.P2.X);
                if (range.Min > boxHalfSize.X || range.Max < -boxHalfSize.X)
                    return false;

                range = MathTopology.MinMax(triangle.P0.Z, triangle.P1.Z, triangle.P2.Z);
                if (range.Min > boxHalfSize.Z || range.Max < -boxHalfSize.Z)
                    return false;
            }

            return true;
        }

        #endregion


        #region xyz-Space

        public static bool HasIntersection(this Triangle3D triangle, Box3D box)
        {
            return HasIntersection(box, triangle);
        }

        /// <summary>
        /// Same setup as the XZ version, with a third axis. Triangle3D is a struct, so translating
        /// the parameter leaves the caller's triangle unchanged.
        /// </summary>
        public static bool HasIntersection(this Box3D box, Triangle3D triangle)
        {
            Point3D boxCenter = box.Center;

            //Move the box to origin
            box.Min -= boxCenter;
            box.Max -= boxCenter;
            Point3D boxHalfSize = 0.5 * box.Size;

            //Move the triangle to origin
            triangle.P0 -= boxCenter;
            triangle.P1 -= boxCenter;
            triangle.P2 -= boxCenter;

            //Compute edge vectors for triangle
            Triangle3D edgeVectors;
            edgeVectors.P0 = triangle.P1 - triangle.P0;
            edgeVectors.P1 = triangle.P2 - triangle.P1;
            edgeVectors.P2 = triangle.P0 - triangle.P2;


            #region Edge 0
            {
                // The absolute edge components are shared by this edge's three axis tests as
                // weights for the box radius.
                double fex = Math.Abs(edgeVectors.P0.X);
                double fey = Math.Abs(edgeVectors.P0.Y);
                double fez = Math.Abs(edgeVectors.P0.Z);
                // Each test projects onto the cross product of the edge and a coordinate axis. The
                // edge's own endpoints project equally, so the two vertices named in the labels
                // give the triangle's interval, and r is built from the other two half sizes.
                double p0, p1, p2, min, max, r;

                // AXISTEST_X01
                p0 = edgeVectors.P0.Z * triangle.P0.Y - edgeVectors.P0.Y * triangle.P0.Z;
                p2 = edgeVectors.P0.Z * triangle.P2.Y - edgeVectors.P0.Y * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }
                // The axis e × X is (0, e.Z, -e.Y). It has no X part, so the radius uses only the
                // Y and Z half sizes.
                r = fez * boxHalfSize.Y + fey * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Y02
                p0 = -edgeVectors.P0.Z * triangle.P0.X + edgeVectors.P0.X * triangle.P0.Z;
                p2 = -edgeVectors.P0.Z * triangle.P2.X + edgeVectors.P0.X * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }
                // The axis e × Y is (-e.Z, 0, e.X), so the radius draws on the X and Z half sizes.
                r = fez * boxHalfSize.X + fex * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Z12
                p1 = edgeVectors.P0.Y * triangle.P1.X - edgeVectors.P0.X * triangle.P1.Y;
                p2 = edgeVectors.P0.Y * triangle.P2.X - edgeVectors.P0.X * triangle.P2.Y;
                // For the Z axis (e.Y, -e.X, 0), P0 and P1 coincide in projection, so P1 and P2
                // are compared. The branch order is flipped, but min and max come out the same.
                if (p2 < p1)
                {
                    min = p2;
                    max = p1;
                }
                else
                {
                    min = p1;
                    max = p2;
                }
                r = fey * boxHalfSize.X + fex * boxHalfSize.Y;
                if (min > r || max < -r)
                    return false;
            }
            #endregion

            #region Edge 1
            {
                double fex = Math.Abs(edgeVectors.P1.X);
                double fey = Math.Abs(edgeVectors.P1.Y);
                double fez = Math.Abs(edgeVectors.P1.Z);
                double p0, p1, p2, min, max, r;

                // AXISTEST_X01
                p0 = edgeVectors.P1.Z * triangle.P0.Y - edgeVectors.P1.Y * triangle.P0.Z;
                p2 = edgeVectors.P1.Z * triangle.P2.Y - edgeVectors.P1.Y * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }
                r = fez * boxHalfSize.Y + fey * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Y02
                p0 = -edgeVectors.P1.Z * triangle.P0.X + edgeVectors.P1.X * triangle.P0.Z;
                p2 = -edgeVectors.P1.Z * triangle.P2.X + edgeVectors.P1.X * triangle.P2.Z;
                if (p0 < p2)
                {
                    min = p0;
                    max = p2;
                }
                else
                {
                    min = p2;
                    max = p0;
                }
                r = fez * boxHalfSize.X + fex * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Z0
                p0 = edgeVectors.P1.Y * triangle.P0.X - edgeVectors.P1.X * triangle.P0.Y;
                // Edge 1 runs P1→P2, so P1 stands for both of its endpoints and P0 supplies the
                // rest of the interval.
                p1 = edgeVectors.P1.Y * triangle.P1.X - edgeVectors.P1.X * triangle.P1.Y;
                if (p0 < p1)
                {
                    min = p0;
                    max = p1;
                }
                else
                {
                    min = p1;
                    max = p0;
                }
                r = fey * boxHalfSize.X + fex * boxHalfSize.Y;
                if (min > r || max < -r)
                    return false;
            }
            #endregion

            #region Edge 2
            {
                double fex = Math.Abs(edgeVectors.P2.X);
                double fey = Math.Abs(edgeVectors.P2.Y);
                double fez = Math.Abs(edgeVectors.P2.Z);
                double p0, p1, p2, min, max, r;

                // AXISTEST_X2
                p0 = edgeVectors.P2.Z * triangle.P0.Y - edgeVectors.P2.Y * triangle.P0.Z;
                // Edge 2 runs P2→P0, so P0 covers both of its ends and P1 is the only other vertex
                // needed.
                p1 = edgeVectors.P2.Z * triangle.P1.Y - edgeVectors.P2.Y * triangle.P1.Z;
                if (p0 < p1)
                {
                    min = p0;
                    max = p1;
                }
                else
                {
                    min = p1;
                    max = p0;
                }
                r = fez * boxHalfSize.Y + fey * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Y1
                p0 = -edgeVectors.P2.Z * triangle.P0.X + edgeVectors.P2.X * triangle.P0.Z;
                p1 = -edgeVectors.P2.Z * triangle.P1.X + edgeVectors.P2.X * triangle.P1.Z;
                if (p0 < p1)
                {
                    min = p0;
                    max = p1;
                }
                else
                {
                    min = p1;
                    max = p0;
                }
                r = fez * boxHalfSize.X + fex * boxHalfSize.Z;
                if (min > r || max < -r)
                    return false;

                // AXISTEST_Z12
                p1 = edgeVectors.P2.Y * triangle.P1.X - edgeVectors.P2.X * triangle.P1.Y;
                p2 = edgeVectors.P2.Y * triangle.P2.X - edgeVectors.P2.X * triangle.P2.Y;
                if (p2 < p1)
                {
                    min = p2;
                    max = p1;
                }
                else
                {
                    min = p1;
                    max = p2;
                }
                r = fey * boxHalfSize.X + fex * boxHalfSize.Y;
                if (min > r || max < -r)
                    return false;
            }
            #endregion


            //  Test (AABB triangle overlap):
            //      find min, max of the triangle in each coordinate and compare to the box half size

            #region FINDMINMAX(a, b, c, minimum, maximum)
            {
                Range2D range;

                // Box face normals: any coordinate range of the triangle lying entirely beyond a
                // half size separates the two shapes.
                range = MathTopology.MinMax(triangle.P0.X, triangle.P1.X, triangle.P2.X);
                if (range.Min > boxHalfSize.X || range.Max < -boxHalfSize.X)
                    return false;

                range = MathTopology.MinMax(triangle.P0.Y, triangle.P1.Y, triangle.P2.Y);
                if (range.Min > boxHalfSize.Y || range.Max < -boxHalfSize.Y)
                    return false;

                range = MathTopology.MinMax(triangle.P0.Z, triangle.P1.Z, triangle.P2.Z);
                if (range.Min > boxHalfSize.Z || range.Max < -boxHalfSize.Z)
                    return false;
            }
            #endregion

            // The normal comes from the first two edge vectors. Its length doesn't matter, because
            // only the signs of the dot products below are used.
            Point3D triangleNormal = Point3D.Cross(edgeVectors.P0, edgeVectors.P1);


            Point3D corner;
            Point3D invcorner;

            #region Triangle plane test
            // Chosen per axis by the sign of the normal: corner is the box vertex lying furthest
            // against the normal, and invcorner the one furthest along it, both taken relative to
            // P0.
            if (triangleNormal.X > 0)
            {
                corner.X = -boxHalfSize.X - triangle.P0.X;
                invcorner.X = boxHalfSize.X - triangle.P0.X;
            }
            else
            {
                corner.X = boxHalfSize.X - triangle.P0.X;
                invcorner.X = -boxHalfSize.X - triangle.P0.X;
            }

            if (triangleNormal.Y > 0)
            {
                corner.Y = -boxHalfSize.Y - triangle.P0.Y;
                invcorner.Y = boxHalfSize.Y - triangle.P0.Y;
            }
            else
            {
                corner.Y = boxHalfSize.Y - triangle.P0.Y;
                invcorner.Y = -boxHalfSize.Y - triangle.P0.Y;
            }

            if (triangleNormal.Z > 0)
            {
                corner.Z = -boxHalfSize.Z - triangle.P0.Z;
                invcorner.Z = boxHalfSize.Z - triangle.P0.Z;
            }
            else
            {
                corner.Z = boxHalfSize.Z - triangle.P0.Z;
                invcorner.Z = -boxHalfSize.Z - triangle.P0.Z;
            }

            // If even the box vertex lowest along the normal lies above the triangle's plane, the
            // whole box is on one side of it.
            if (Point3D.Dot(triangleNormal, corner) > 0)
                return false;

            // Otherwise the box straddles or touches the plane exactly when its highest vertex
            // along the normal is not below it. For a degenerate triangle with a zero normal, both
            // dots are 0, so this returns true.
            return Point3D.Dot(triangleNormal, invcorner) >= 0;
            #endregion
        }

        #endregion
    }
}
