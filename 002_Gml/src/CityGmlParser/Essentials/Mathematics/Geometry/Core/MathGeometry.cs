/*
 * Finds where rays hit a height-map surface or a sphere. The height-map casts start from the point
 * where the ray entered the surface's bounding box. From there they walk the grid cells the ray
 * crosses in X and Z, and test the two triangles of each cell. Depending on the overload, the cast
 * returns the first hit distance, collects every hit distance into a caller's list, or reports the
 * grid vertex nearest the hit. The triangle tests also stand alone as public helpers. The sphere
 * tests solve the ray/sphere quadratic and return either the nearest point in front of the origin
 * or its ray parameter. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Essentials.Mathematics.Geometry.Core
{
    /// <summary>
    /// Stateless collection of intersection routines; every method depends only on its arguments.
    /// </summary>
    public static class MathGeometry
    {
        /// <summary>
        /// Threshold for treating a determinant as zero and for rejecting hits at or behind the ray
        /// origin; at 1e-200 it only excludes values that are practically exactly zero.
        /// </summary>
        public const double PHYSICS_EPSILON = +1.0E-200;

        #region HeightMap Intersections (Old)
        /// <summary>
        /// Convenience entry point that derives the grid spacing from the box and the height array,
        /// then delegates to the full overload. The array needs at least two samples per axis, or
        /// the spacing divides by zero.
        /// </summary>
        public static double? RayCastToHeights(Point3D rayOrigin, RayDirection3D rayDirection, Point3D boxIntersectionPoint, float[,] heights, Box3D box, bool cull)
        {
            Point3D boxSize = box.Size;
            // With a 5x3 height array and a box of size (100, 20, 40), the spacing becomes (100/4,
            // 20, 40/2) = (25, 20, 20). X and Z hold cell widths, while Y holds the whole box
            // height, which the traversal only checks against zero.
            Point3D physicsDelta = new Point3D(boxSize.X / (double)(heights.GetLength(0) - 1), boxSize.Y, boxSize.Z / (double)(heights.GetLength(1) - 1));
            return MathGeometry.RayCastToHeights(rayOrigin, rayDirection, boxIntersectionPoint, heights, box.Min, box.Max, physicsDelta, cull);
        }

        /// <summary>
        /// Walks the grid cells the ray crosses and returns the ray parameter t of the first
        /// triangle hit, or null if none is found. The walk starts at boxIntersectionPoint, and
        /// each step moves to whichever X or Z cell boundary the ray reaches first. The hit test
        /// itself is measured from rayOrigin, so the returned t is relative to the ray origin, not
        /// to the entry point.
        /// </summary>
        public static double? RayCastToHeights(Point3D rayOrigin, RayDirection3D rayDirection, Point3D boxIntersectionPoint, float[,] heights, Point3D boxMin, Point3D boxMax, Point3D physicsDelta, bool cull)
        {
            double? tValue = null;
            int heightsLength0 = heights.GetLength(0);
            int heightsLength1 = heights.GetLength(1);
            // X and Z become offsets from the box corner so they can be divided into cell indices.
            // Y is left absolute because the height samples are compared in world Y.
            Point3D p = new Point3D(boxIntersectionPoint.X - boxMin.X, boxIntersectionPoint.Y, boxIntersectionPoint.Z - boxMin.Z);
            // These signs are added straight onto the cell indices as steps, so they are expected
            // to be -1, 0 or +1.
            int dirSignX = rayDirection.DirectionMathSignX;
            int dirSignY = rayDirection.DirectionMathSignY;
            int dirSignZ = rayDirection.DirectionMathSignZ;
            // Starting cell: an offset of 60 with cells 25 wide gives 2.4, which becomes cell 2
            // when floored.
            int solution_X = MathTopology.FloorToInt32(p.X / physicsDelta.X);
            int solution_Z = MathTopology.FloorToInt32(p.Z / physicsDelta.Z);
            // A ray with no X component can only move through cells along Z, so it needs no X
            // bookkeeping.
            if (dirSignX == 0)
            {
                // A ray with neither X nor Z movement stays in one column, so only the starting
                // cell is tested.
                if (dirSignZ == 0)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                }
                else
                {
                    // Ray parameter needed to cross one whole cell in Z: with a cell depth of 20
                    // and a Z component of 0.5, that is 40.
                    double deltaZDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                    // Ray parameter from the entry point to the next Z boundary in the direction
                    // of travel. For example, p.Z = 30 in cell 1 of width 20, moving +Z with
                    // component 0.5: the boundary is 40, 10 units away, so the parameter is 20.
                    double zDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaZDirection / physicsDelta.Z);
                    int countZ = 0;
                    if (dirSignY == 0)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        // Keeps stepping while nothing is hit and the cell is inside the grid. The
                        // count <= 2 clause always allows at least three further cells, so an
                        // entry point just outside the grid can still step into it. Cells off the
                        // grid simply return null.
                        while (tValue == null && (solution_Z < heightsLength1 && solution_Z >= 0 || countZ <= 2))
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            countZ++;
                        }
                    }
                    else if (physicsDelta.Y <= double.Epsilon)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        // The loop here is bounded only by the count, so it ends after at most
                        // three steps.
                        while (tValue == null && countZ <= 2)
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            countZ++;
                        }
                    }
                    else
                    {
                        // Ray parameter at which the ray leaves the box through its bottom (moving
                        // down) or top (moving up). Past that point no cell can be hit.
                        double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        // Continues while the next Z boundary is still reached before the vertical
                        // exit. Because && binds tighter than ||, the count <= 2 clause still
                        // forces up to three steps regardless of grid or height limits.
                        while (tValue == null && (solution_Z < heightsLength1 && solution_Z >= 0 && yDirection > zDirection || countZ <= 2))
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            countZ++;
                        }
                    }
                }
            }
            else if (dirSignZ == 0)
            {
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                // Same boundary computation as for Z: distance to the next X edge divided by the X
                // component, measured from the entry point.
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                int countX = 0;
                if (dirSignY == 0)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    while (tValue == null && (solution_X < heightsLength0 && solution_X >= 0 || countX <= 2))
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        countX++;
                    }
                }
                else if (physicsDelta.Y <= double.Epsilon)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    while (tValue == null && countX <= 2)
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        countX++;
                    }
                }
                else
                {
                    double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    // Stops once the ray would leave the box vertically before reaching the next X
                    // boundary, unless fewer than three steps have been taken.
                    while (tValue == null && (solution_X < heightsLength0 && solution_X >= 0 && yDirection > xDirection || countX <= 2))
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        countX++;
                    }
                }
            }
            else
            {
                // Ray moves in both X and Z. In this branch yDirection and deltaYDirection track
                // the Z axis of the grid. The vertical exit is held in yDirection2.
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                double deltaYDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                double yDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaYDirection / physicsDelta.Z);
                int count = 0;
                if (dirSignY == 0)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    while (tValue == null && (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 || count <= 2))
                    {
                        // Steps across whichever boundary comes first along the ray. On a tie, Z
                        // is stepped. Example: xDirection 3 and yDirection 5 steps X and raises
                        // xDirection by deltaXDirection.
                        if (xDirection < yDirection)
                        {
                            xDirection += deltaXDirection;
                            solution_X += dirSignX;
                        }
                        else
                        {
                            yDirection += deltaYDirection;
                            solution_Z += dirSignZ;
                        }
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        count++;
                    }
                }
                else
                {
                    // Zero-height box again: the walk is capped at three extra cells.
                    if (physicsDelta.Y <= double.Epsilon)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        while (tValue == null && count <= 2)
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            count++;
                        }
                    }
                    else
                    {
                        double yDirection2 = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        // Keeps walking while inside the grid and at least one of the next X or Z
                        // boundaries lies before the vertical exit, or while fewer than three
                        // steps have been taken.
                        while (tValue == null && (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 && (yDirection2 > xDirection || yDirection2 > yDirection) || count <= 2))
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            count++;
                        }
                    }
                }
            }
            // Null when no tested cell produced a triangle hit.
            return tValue;
        }

        /// <summary>
        /// Same cell walk as the overload that returns a value, but it never stops at a hit. Every
        /// non-null t from every visited cell is appended to targetContactDistances in visiting
        /// order. The list is neither cleared nor sorted here, so callers receive the earlier
        /// contents followed by the new hits.
        /// </summary>
        public static void RayCastToHeights(Point3D rayOrigin, RayDirection3D rayDirection, Point3D boxIntersectionPoint, float[,] heights, Point3D boxMin, Point3D boxMax, Point3D physicsDelta, bool cull, List<double> targetContactDistances)
        {
            int heightsLength0 = heights.GetLength(0);
            int heightsLength1 = heights.GetLength(1);
            Point3D p = new Point3D(boxIntersectionPoint.X - boxMin.X, boxIntersectionPoint.Y, boxIntersectionPoint.Z - boxMin.Z);
            int dirSignX = rayDirection.DirectionMathSignX;
            int dirSignY = rayDirection.DirectionMathSignY;
            int dirSignZ = rayDirection.DirectionMathSignZ;
            int solution_X = MathTopology.FloorToInt32(p.X / physicsDelta.X);
            int solution_Z = MathTopology.FloorToInt32(p.Z / physicsDelta.Z);
            double? tValue;
            if (dirSignX == 0)
            {
                if (dirSignZ == 0)
                {
                    // For a purely vertical ray only the starting cell can contribute a distance.
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    if (tValue != null)
                        targetContactDistances.Add((double)tValue);
                }
                else
                {
                    double deltaZDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                    double zDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaZDirection / physicsDelta.Z);
                    int countZ = 0;
                    if (dirSignY == 0)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);

                        // Without the hit check, this walk runs until the index leaves the grid
                        // and at least three steps have been taken, so every cell along Z is
                        // tested.
                        while (solution_Z < heightsLength1 && solution_Z >= 0 || countZ <= 2)
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            if (tValue != null)
                                targetContactDistances.Add((double)tValue);
                            countZ++;
                        }
                    }
                    else if (physicsDelta.Y <= double.Epsilon)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);

                        // Exactly three further cells are tested when the box has no height.
                        while (countZ <= 2)
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            if (tValue != null)
                                targetContactDistances.Add((double)tValue);
                            countZ++;
                        }
                    }
                    else
                    {
                        double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);

                        // Walks until the vertical exit comes before the next Z boundary or the
                        // grid ends, with a minimum of three steps.
                        while (solution_Z < heightsLength1 && solution_Z >= 0 && yDirection > zDirection || countZ <= 2)
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            if (tValue != null)
                                targetContactDistances.Add((double)tValue);
                            countZ++;
                        }
                    }
                }
            }
            else if (dirSignZ == 0)
            {
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                int countX = 0;
                if (dirSignY == 0)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    if (tValue != null)
                        targetContactDistances.Add((double)tValue);

                    // Walks the whole X extent of the grid along this row, plus the three-step
                    // minimum.
                    while (solution_X < heightsLength0 && solution_X >= 0 || countX <= 2)
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);
                        countX++;
                    }
                }
                else if (physicsDelta.Y <= double.Epsilon)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    if (tValue != null)
                        targetContactDistances.Add((double)tValue);

                    // Fixed three-step walk along X for a zero-height box.
                    while (countX <= 2)
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);
                        countX++;
                    }
                }
                else
                {
                    double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    if (tValue != null)
                        targetContactDistances.Add((double)tValue);

                    // X walk bounded by the grid and by the vertical exit distance, with at least
                    // three steps.
                    while (solution_X < heightsLength0 && solution_X >= 0 && yDirection > xDirection || countX <= 2)
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);
                        countX++;
                    }
                }
            }
            else
            {
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                double deltaYDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                double yDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaYDirection / physicsDelta.Z);
                int count = 0;
                if (dirSignY == 0)
                {
                    tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                    if (tValue != null)
                        targetContactDistances.Add((double)tValue);

                    // Diagonal walk that gathers hits until the index leaves the grid on either
                    // axis, after at least three steps.
                    while (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 || count <= 2)
                    {
                        if (xDirection < yDirection)
                        {
                            xDirection += deltaXDirection;
                            solution_X += dirSignX;
                        }
                        else
                        {
                            yDirection += deltaYDirection;
                            solution_Z += dirSignZ;
                        }
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);
                        count++;
                    }
                }
                else
                {
                    if (physicsDelta.Y <= double.Epsilon)
                    {
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);

                        // Fixed three-step diagonal walk for a zero-height box.
                        while (count <= 2)
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            if (tValue != null)
                                targetContactDistances.Add((double)tValue);
                            count++;
                        }
                    }
                    else
                    {
                        double yDirection2 = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                        if (tValue != null)
                            targetContactDistances.Add((double)tValue);

                        // Diagonal walk limited by the grid and by the vertical exit against
                        // either next boundary, with at least three steps.
                        while (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 && (yDirection2 > xDirection || yDirection2 > yDirection) || count <= 2)
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            tValue = RayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, cull);
                            if (tValue != null)
                                targetContactDistances.Add((double)tValue);
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tests one grid cell (i, k) as two triangles and returns the combined hit parameter, or
        /// null for a cell outside the grid.
        /// </summary>
        private static double? RayCastToHeightTriangles(int i, int k, Point3D rayOrigin, Point3D rayDirection, float[,] heights, Point3D boxMin, Point3D physicsDelta, bool cull)
        {
            // The cell reads samples at i + 1 and k + 1, so valid cells run from 0 to length - 2
            // on each axis. Anything outside, including the overshoot steps of the walk, returns
            // null.
            if (i >= 0 && i <= heights.GetLength(0) - 2 && k >= 0 && k <= heights.GetLength(1) - 2)
            {
                Point3D v1 = Point3D.Zero;
                Point3D v2 = Point3D.Zero;
                Point3D v3 = Point3D.Zero;
                Point3D v4 = Point3D.Zero;
                // Cell corners in world X/Z. v1 is (i, k), v2 is the opposite corner (i+1, k+1),
                // v3 is (i+1, k) and v4 is (i, k+1). Example: i = 2, k = 3, corner (10, 20),
                // spacing (5, 4) gives v1 at X 20, Z 32 and v2 at X 25, Z 36.
                v1.X = boxMin.X + (double)i * physicsDelta.X;
                v2.X = v1.X + physicsDelta.X;
                v4.X = v1.X;
                v3.X = v2.X;
                v1.Z = boxMin.Z + (double)k * physicsDelta.Z;
                v2.Z = v1.Z + physicsDelta.Z;
                v4.Z = v2.Z;
                v3.Z = v1.Z;
                // Heights are used as absolute Y values, not offset by boxMin.Y.
                v1.Y = (double)heights[i, k];
                v2.Y = (double)heights[i + 1, k + 1];
                v3.Y = (double)heights[i + 1, k];
                v4.Y = (double)heights[i, k + 1];
                // Splits the quad along the v1-v2 diagonal into (v1, v2, v3) and (v1, v4, v2),
                // which share the same winding. The flag picks the one-sided or two-sided triangle
                // test, and the two results are combined with MathTopology.Min.
                return (!cull) ? MathTopology.Min(MathGeometry.TriangleIntersectionCullOff(rayOrigin, rayDirection, v1, v2, v3), MathGeometry.TriangleIntersectionCullOff(rayOrigin, rayDirection, v1, v4, v2)) : MathTopology.Min(MathGeometry.TriangleIntersectionCullOn(rayOrigin, rayDirection, v1, v2, v3), MathGeometry.TriangleIntersectionCullOn(rayOrigin, rayDirection, v1, v4, v2));
            }
            return null;
        }
        #endregion

        #region HeightMap Intersections (New)
        /// <summary>
        /// Same cell walk as RayCastToHeights, but it returns the grid index of the height sample
        /// nearest to the first hit, or null. The out parameters receive that sample's world
        /// position and the exact hit point. Triangle tests here are always one-sided.
        /// </summary>
        public static Point2I? IndexRayCastToHeights(Point3D rayOrigin, RayDirection3D rayDirection, Point3D boxIntersectionPoint, float[,] heights,
            Point3D boxMin, Point3D boxMax, Point3D physicsDelta, out Point3D indexPoint, out Point3D collisionPoint)
        {
            int heightsLength0 = heights.GetLength(0);
            int heightsLength1 = heights.GetLength(1);
            // Each call to IndexRayCastToHeightTriangles resets both outputs to zero. After the
            // walk they therefore reflect only the last cell tested, and both are zero when
            // nothing was hit.
            indexPoint = Point3D.Zero;
            collisionPoint = Point3D.Zero;
            Point2I? pointI = null;

            Point3D p = new Point3D(boxIntersectionPoint.X - boxMin.X, boxIntersectionPoint.Y, boxIntersectionPoint.Z - boxMin.Z);
            int dirSignX = rayDirection.DirectionMathSignX;
            int dirSignY = rayDirection.DirectionMathSignY;
            int dirSignZ = rayDirection.DirectionMathSignZ;
            int solution_X = MathTopology.FloorToInt32(p.X / physicsDelta.X);
            int solution_Z = MathTopology.FloorToInt32(p.Z / physicsDelta.Z);

            if (dirSignX == 0)
            {
                if (dirSignZ == 0)
                {
                    // A purely vertical ray tests only the starting cell.
                    pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                }
                else
                {
                    double deltaZDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                    double zDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaZDirection / physicsDelta.Z);
                    int countZ = 0;
                    if (dirSignY == 0)
                    {
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        // Stops at the first cell that yields an index; otherwise follows the same
                        // grid and three-step limits as the distance walk.
                        while (!pointI.HasValue && (solution_Z < heightsLength1 && solution_Z >= 0 || countZ <= 2))
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                            countZ++;
                        }
                    }
                    else if (physicsDelta.Y <= double.Epsilon)
                    {
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        // Three-step cap for a box with no height.
                        while (!pointI.HasValue && countZ <= 2)
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                            countZ++;
                        }
                    }
                    else
                    {
                        double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        // Bounded by the vertical exit of the box, with the three-step minimum.
                        while (!pointI.HasValue && (solution_Z < heightsLength1 && solution_Z >= 0 && yDirection > zDirection || countZ <= 2))
                        {
                            zDirection += deltaZDirection;
                            solution_Z += dirSignZ;
                            pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                            countZ++;
                        }
                    }
                }
            }
            else if (dirSignZ == 0)
            {
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                int countX = 0;
                if (dirSignY == 0)
                {
                    pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                    // X-only walk across the grid row until a hit or the grid edge.
                    while (!pointI.HasValue && (solution_X < heightsLength0 && solution_X >= 0 || countX <= 2))
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        countX++;
                    }
                }
                else if (physicsDelta.Y <= double.Epsilon)
                {
                    pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                    // Three-step X walk for a zero-height box.
                    while (!pointI.HasValue && countX <= 2)
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        countX++;
                    }
                }
                else
                {
                    double yDirection = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                    pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                    // X walk limited by the vertical exit and the grid.
                    while (!pointI.HasValue && (solution_X < heightsLength0 && solution_X >= 0 && yDirection > xDirection || countX <= 2))
                    {
                        xDirection += deltaXDirection;
                        solution_X += dirSignX;
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        countX++;
                    }
                }
            }
            else
            {
                double deltaXDirection = Math.Abs(physicsDelta.X / rayDirection.Direction.X);
                double deltaYDirection = Math.Abs(physicsDelta.Z / rayDirection.Direction.Z);
                double xDirection = Math.Abs((((double)(solution_X + ((dirSignX <= 0) ? 0 : 1))) * physicsDelta.X - p.X) * deltaXDirection / physicsDelta.X);
                double yDirection = Math.Abs((((double)(solution_Z + ((dirSignZ <= 0) ? 0 : 1))) * physicsDelta.Z - p.Z) * deltaYDirection / physicsDelta.Z);
                int count = 0;
                if (dirSignY == 0)
                {
                    pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                    // Diagonal walk choosing the nearer of the next X and Z boundaries at each
                    // step.
                    while (!pointI.HasValue && (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 || count <= 2))
                    {
                        if (xDirection < yDirection)
                        {
                            xDirection += deltaXDirection;
                            solution_X += dirSignX;
                        }
                        else
                        {
                            yDirection += deltaYDirection;
                            solution_Z += dirSignZ;
                        }
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        count++;
                    }
                }
                else
                {
                    if (physicsDelta.Y <= double.Epsilon)
                    {
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        // Three-step diagonal walk when the box has no height.
                        while (!pointI.HasValue && count <= 2)
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                            count++;
                        }
                    }
                    else
                    {
                        double yDirection2 = (dirSignY < 0) ? Math.Abs((boxMin.Y - p.Y) / rayDirection.Direction.Y) : Math.Abs((boxMax.Y - p.Y) / rayDirection.Direction.Y);
                        pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                        // Diagonal walk continued while either next boundary lies before the
                        // vertical exit.
                        while (!pointI.HasValue && (solution_X < heightsLength0 && solution_Z < heightsLength1 && solution_X >= 0 && solution_Z >= 0 && (yDirection2 > xDirection || yDirection2 > yDirection) || count <= 2))
                        {
                            if (xDirection < yDirection)
                            {
                                xDirection += deltaXDirection;
                                solution_X += dirSignX;
                            }
                            else
                            {
                                yDirection += deltaYDirection;
                                solution_Z += dirSignZ;
                            }
                            pointI = IndexRayCastToHeightTriangles(solution_X, solution_Z, rayOrigin, rayDirection.Direction, heights, boxMin, physicsDelta, out indexPoint, out collisionPoint);
                            count++;
                        }
                    }
                }
            }
            // The grid index of the nearest vertex of the hit triangle, or null.
            return pointI;
        }

        /// <summary>
        /// Two-sided ray/triangle test using vector helpers. It solves for the barycentric
        /// coordinates u, v and the ray parameter t, and returns t only when the point lies inside
        /// the triangle and in front of the origin.
        /// </summary>
        private static double? TriangleIntersectionCullOffOld(Point3D rayOrigin, Point3D rayDirection, Point3D v1, Point3D v2, Point3D v3)
        {
            Point3D edge1 = v2 - v1;
            Point3D edge2 = v3 - v1;
            // pVec is perpendicular to both the direction and edge2. Its dot product with edge1 is
            // the system determinant, which is zero when the ray lies in the triangle's plane.
            Point3D pVec = Point3D.Cross(rayDirection, edge2);

            Point3D tVec, qVec;
            double determinant = Point3D.Dot(edge1, pVec);

            // A near-zero determinant of either sign means the ray is parallel to the triangle, so
            // there is no single hit point.
            if (determinant > -MathGeometry.PHYSICS_EPSILON && determinant < MathGeometry.PHYSICS_EPSILON)//	// Parellel Rays.
            { return null; }

            // The reciprocal is computed once and reused for u, v and t.
            double detRec = 1.0 / determinant;
            tVec = rayOrigin - v1;
            double u = Point3D.Dot(tVec, pVec) * detRec;
            // u is the weight of v2. Outside [0, 1] the point lies beyond an edge.
            if (u < 0 || u > 1.0)
            { return null; }

            qVec = Point3D.Cross(tVec, edge1);
            double v = Point3D.Dot(rayDirection, qVec) * detRec;
            // v is the weight of v3. Requiring u + v <= 1 keeps the point on the v1 side of the
            // v2-v3 edge.
            if (v < 0 || u + v > 1.0)
            { return null; }

            double t;
            t = Point3D.Dot(edge2, qVec) * detRec;
            // Hits at or behind the origin are discarded, so a ray starting on the surface does
            // not report itself.
            if (t > MathGeometry.PHYSICS_EPSILON)
                return t;

            return null;
        }

        /// <summary>
        /// One-sided form of the same test: only triangles whose determinant is positive can be
        /// hit.
        /// </summary>
        private static double? TriangleIntersectionCullOnOld(Point3D rayOrigin, Point3D rayDirection, Point3D v1, Point3D v2, Point3D v3)
        {
            Point3D edge1 = v2 - v1;
            Point3D edge2 = v3 - v1;
            Point3D pVec = Point3D.Cross(rayDirection, edge2);

            Point3D tVec, qVec;
            double determinant = Point3D.Dot(edge1, pVec);

            // Rejects both parallel rays and any negative determinant, so triangles seen from
            // their back side never report a hit.
            if (determinant < MathGeometry.PHYSICS_EPSILON)//	// Parellel Rays.
            { return null; }

            double detRec = 1.0 / determinant;
            tVec = rayOrigin - v1;
            double u = Point3D.Dot(tVec, pVec) * detRec;
            if (u < 0 || u > 1.0)
            { return null; }

            qVec = Point3D.Cross(tVec, edge1);
            double v = Point3D.Dot(rayDirection, qVec) * detRec;
            if (v < 0 || u + v > 1.0)
            { return null; }

            double t;
            t = Point3D.Dot(edge2, qVec) * detRec;
            if (t > MathGeometry.PHYSICS_EPSILON)
                return t;

            return null;
        }

        /// <summary>
        /// Two-sided ray/triangle test written out per component with the same steps as the vector
        /// form. It returns t in units of rayDirection's length, so t is a true distance only for a
        /// unit direction.
        /// </summary>
        public static double? TriangleIntersectionCullOff(Point3D rayOrigin, Point3D rayDirection, Point3D v1, Point3D v2, Point3D v3)
        {
            double edge1_x = v2.X - v1.X;
            double edge1_y = v2.Y - v1.Y;
            double edge1_z = v2.Z - v1.Z;
            double edge2_x = v3.X - v1.X;
            double edge2_y = v3.Y - v1.Y;
            double edge2_z = v3.Z - v1.Z;
            double pVec_x, pVec_y, pVec_z;
            // pVec = direction × edge2, expanded by component.
            pVec_x = rayDirection.Y * edge2_z - rayDirection.Z * edge2_y;
            pVec_y = rayDirection.Z * edge2_x - rayDirection.X * edge2_z;
            pVec_z = rayDirection.X * edge2_y - rayDirection.Y * edge2_x;
            double tVec_x, tVec_y, tVec_z, qVec_x, qVec_y, qVec_z;
            // The determinant equals edge1 · (direction × edge2), which is the negative of
            // direction · (edge1 × edge2). It is therefore positive when the ray runs against the
            // normal edge1 × edge2.
            double determinant = edge1_x * pVec_x + edge1_y * pVec_y + edge1_z * pVec_z;

            // Only a near-zero determinant is rejected here, so both faces of the triangle can be
            // hit.
            if ((determinant > -MathGeometry.PHYSICS_EPSILON && determinant < MathGeometry.PHYSICS_EPSILON))//	// Parellel Rays.
            { return null; }

            double detRec = 1.0 / determinant;

            tVec_x = rayOrigin.X - v1.X;
            tVec_y = rayOrigin.Y - v1.Y;
            tVec_z = rayOrigin.Z - v1.Z;

            // Barycentric u from the vector between v1 and the origin. Example: triangle (0,0,0),
            // (1,0,0), (0,1,0), ray from (0.25, 0.25, 1) straight down gives u = 0.25.
            double u = (tVec_x * pVec_x + tVec_y * pVec_y + tVec_z * pVec_z) * detRec;
            if (u < 0.0 || u > 1.0)
            { return null; }

            // qVec = tVec × edge1, reused for both v and t.
            qVec_x = tVec_y * edge1_z - tVec_z * edge1_y;
            qVec_y = tVec_z * edge1_x - tVec_x * edge1_z;
            qVec_z = tVec_x * edge1_y - tVec_y * edge1_x;
            // Continuing the example, v = 0.25. u + v = 0.5 <= 1, so the point is inside.
            double v = (rayDirection.X * qVec_x + rayDirection.Y * qVec_y + rayDirection.Z * qVec_z) * detRec;
            if (v < 0.0 || u + v > 1.0)
            { return null; }

            double t;
            // In the example t = 1: the ray travels one direction length from z = 1 down to the
            // triangle at z = 0.
            t = (edge2_x * qVec_x + edge2_y * qVec_y + edge2_z * qVec_z) * detRec;
            if (t > MathGeometry.PHYSICS_EPSILON)
                return t;

            return null;
        }

        /// <summary>
        /// One-sided variant. For the height-map quads, flat corners (0,0,0), (1,0,1), (1,0,0) give
        /// the normal edge1 × edge2 = (0, 1, 0). Only rays with a downward Y component produce a
        /// positive determinant, so the surface is hit from above only.
        /// </summary>
        public static double? TriangleIntersectionCullOn(Point3D rayOrigin, Point3D rayDirection, Point3D v1, Point3D v2, Point3D v3)
        {
            double edge1_x = v2.X - v1.X;
            double edge1_y = v2.Y - v1.Y;
            double edge1_z = v2.Z - v1.Z;
            double edge2_x = v3.X - v1.X;
            double edge2_y = v3.Y - v1.Y;
            double edge2_z = v3.Z - v1.Z;
            double pVec_x, pVec_y, pVec_z;
            pVec_x = rayDirection.Y * edge2_z - rayDirection.Z * edge2_y;
            pVec_y = rayDirection.Z * edge2_x - rayDirection.X * edge2_z;
            pVec_z = rayDirection.X * edge2_y - rayDirection.Y * edge2_x;
            double tVec_x, tVec_y, tVec_z, qVec_x, qVec_y, qVec_z;
            double determinant = edge1_x * pVec_x + edge1_y * pVec_y + edge1_z * pVec_z;

            // A negative determinant marks the back face and is rejected together with parallel
            // rays.
            if ((determinant < PHYSICS_EPSILON))//	// Parellel Rays.
            { return null; }

            double detRec = 1.0 / determinant;

            tVec_x = rayOrigin.X - v1.X;
            tVec_y = rayOrigin.Y - v1.Y;
            tVec_z = rayOrigin.Z - v1.Z;

            double u = (tVec_x * pVec_x + tVec_y * pVec_y + tVec_z * pVec_z) * detRec;
            // Same barycentric range checks as the two-sided test.
            if (u < 0 || u > 1)
            { return null; }

            qVec_x = tVec_y * edge1_z - tVec_z * edge1_y;
            qVec_y = tVec_z * edge1_x - tVec_x * edge1_z;
            qVec_z = tVec_x * edge1_y - tVec_y * edge1_x;
            double v = (rayDirection.X * qVec_x + rayDirection.Y * qVec_y + rayDirection.Z * qVec_z) * detRec;
            if (v < 0 || u + v > 1)
            { return null; }

            double t;
            t = (edge2_x * qVec_x + edge2_y * qVec_y + edge2_z * qVec_z) * detRec;
            // Only hits strictly in front of the origin count.
            if (t > PHYSICS_EPSILON)
                return t;

            return null;
        }

        /// <summary>
        /// Tests cell (i, k) with the one-sided triangle test and, on a hit, returns the grid index
        /// of the triangle vertex nearest the hit. It writes that vertex's world position to
        /// indexPoint and the hit point to collisionPoint. It returns null for an out-of-range cell
        /// or no hit, leaving both outputs at zero.
        /// </summary>
        public static Point2I? IndexRayCastToHeightTriangles(int i, int k, Point3D rayOrigin, Point3D rayDirection,
            float[,] heights, Point3D boxMin, Point3D physicsDelta, out Point3D indexPoint, out Point3D collisionPoint)
        {
            // Both outputs are reset before any test, so a miss never leaves values from an
            // earlier call.
            indexPoint = Point3D.Zero;
            collisionPoint = Point3D.Zero;
            // Same valid cell range as the distance test: 0 to length - 2 on both axes.
            if (i >= 0 && i <= heights.GetLength(0) - 2 && k >= 0 && k <= heights.GetLength(1) - 2)
            {
                // Corner layout matches RayCastToHeightTriangles, so the returned indices
                // correspond to the same samples.
                Point3D v1 = Point3D.Zero;
                Point3D v2 = Point3D.Zero;
                Point3D v3 = Point3D.Zero;
                Point3D v4 = Point3D.Zero;
                v1.X = boxMin.X + (double)i * physicsDelta.X;
                v2.X = v1.X + physicsDelta.X;
                v4.X = v1.X;
                v3.X = v2.X;
                v1.Z = boxMin.Z + (double)k * physicsDelta.Z;
                v2.Z = v1.Z + physicsDelta.Z;
                v4.Z = v2.Z;
                v3.Z = v1.Z;
                v1.Y = (double)heights[i, k];
                v2.Y = (double)heights[i + 1, k + 1];
                v3.Y = (double)heights[i + 1, k];
                v4.Y = (double)heights[i, k + 1];

                // These tests are always one-sided; this method takes no cull flag.
                double? t1 = TriangleIntersectionCullOn(rayOrigin, rayDirection, v1, v2, v3);
                double? t2 = TriangleIntersectionCullOn(rayOrigin, rayDirection, v1, v4, v2);
                // Chooses the nearer triangle. When both hit at the same t, the (v1, v2, v3)
                // triangle wins. When neither hits, useT1 stays null and the method falls through
                // to return null.
                bool? useT1 = null;
                if (t1 != null)
                {
                    if (t2 != null)
                        useT1 = (double)t1 <= (double)t2;
                    else
                        useT1 = true;
                }
                else if (t2 != null)
                    useT1 = false;

                if (useT1 != null)
                {
                    if ((bool)useT1)
                    {
                        // The hit point is origin plus t times direction. It is the actual point
                        // on the triangle whatever the length of the direction.
                        collisionPoint = rayOrigin + (double)t1 * rayDirection;
                        double distanceToV1 = collisionPoint.SqrDistanceTo(v1);
                        double distanceToV2 = collisionPoint.SqrDistanceTo(v2);
                        double distanceToV3 = collisionPoint.SqrDistanceTo(v3);
                        // The vertex with the smallest squared distance wins, with ties resolved
                        // in the order v1, v2, v3. For a hit at (0.9, _, 0.1) on a unit cell, v3
                        // at (1, _, 0) is nearest, so index (i + 1, k) is returned.
                        if (distanceToV1 <= distanceToV2 && distanceToV1 <= distanceToV3)
                        {
                            indexPoint = v1;
                            return new Point2I(i, k);
                        }
                        else if (distanceToV2 <= distanceToV3)
                        {
                            indexPoint = v2;
                            return new Point2I(i + 1, k + 1);
                        }
                        else
                        {
                            indexPoint = v3;
                            return new Point2I(i + 1, k);
                        }
                    }
                    else
                    {
                        // Second triangle (v1, v4, v2). Its vertices map to indices (i, k), (i, k
                        // + 1) and (i + 1, k + 1).
                        collisionPoint = rayOrigin + (double)t2 * rayDirection;

                        double distanceToV1 = collisionPoint.SqrDistanceTo(v1);
                        double distanceToV4 = collisionPoint.SqrDistanceTo(v4);
                        double distanceToV2 = collisionPoint.SqrDistanceTo(v2);
                        // Ties resolve in the order v1, v4, v2.
                        if (distanceToV1 <= distanceToV4 && distanceToV1 <= distanceToV2)
                        {
                            indexPoint = v1;
                            return new Point2I(i, k);
                        }
                        else if (distanceToV4 <= distanceToV2)
                        {
                            indexPoint = v4;
                            return new Point2I(i, k + 1);
                        }
                        else
                        {
                            indexPoint = v2;
                            return new Point2I(i + 1, k + 1);
                        }
                    }
                }
            }
            // Reached for cells off the grid or when neither triangle was hit.
            return null;
        }
        #endregion

        #region Sphere Intersections
        /// <summary>
        /// Ray/sphere hit for a sphere centred at the coordinate origin. The ray origin is used
        /// directly as the offset from the centre. Returns the nearest hit point in front of the
        /// ray origin, or null.
        /// </summary>
        public static Point3D? SphereIntersection(Point3D rayOrigin, Point3D rayDirection, double sphereRadius)
        {
            double t1, t2;
            // Coefficients of |o + t·d|² = r² as a·t² + b·t + c = 0. Example: origin (0, 0, -5),
            // direction (0, 0, 1), radius 1 gives a = 1, b = -10, c = 24 and discriminant 4.
            double a = Point3D.Dot(rayDirection, rayDirection);
            double b = 2.0 * Point3D.Dot(rayDirection, rayOrigin);
            double c = Point3D.Dot(rayOrigin, rayOrigin) - sphereRadius * sphereRadius;
            double discriminant = b * b - 4.0 * a * c;

            //If the discriminant is negative, the ray passes completely by the sphere.
            if (discriminant < 0)
                return null;

            //  Ray intersects at 1 or 2 points, solve for "t" and enter into 
            //	ray equation to solve for the intersection point...
            double dsqrt = Math.Sqrt(discriminant);
            // The first root is q / a. The second is c / q, because the product of the two roots
            // is c / a. In the example q = (10 - 2) / 2 = 4, so t1 = 4 and t2 = 6.
            double q;
            if (b < 0.0)
                q = (-b - dsqrt) / 2.0;
            else
                q = (-b + dsqrt) / 2.0;
            //compute the two roots
            t1 = q / a;
            t2 = c / q;
            //Sets t1 to the small of the two values
            if (t1 > t2)
            {
                double dtemp = t1;
                t1 = t2;
                t2 = dtemp;
            }
            //t2 is behind the viewer, return nothing because both intersections
            //must be behind it.
            if (t2 < 0)
            {
                // Both roots are negative, so the whole sphere lies behind the ray. The empty
                // nullable is returned.
                return new Point3D?();
            }
            // t1 is negative and t2 is not, ray origin inside sphere
            else if (t1 < 0)
            {
                // p = ro + rd * t;
                return rayOrigin + rayDirection * t2;
            }
            // t1 and t2 are both positive, take the closer point to the ray origin
            else
            {
                // p = ro + rd * t;
                return rayOrigin + rayDirection * t1;
            }
        }

        /// <summary>
        /// Same quadratic solved for a sphere at an arbitrary centre. It returns the ray parameter
        /// of the nearest hit in front of the origin rather than the point. The parameter is
        /// measured in multiples of rayDirection, so it equals a distance only for a unit
        /// direction.
        /// </summary>
        public static double? SphereIntersectionDistance(Point3D rayOrigin, Point3D rayDirection, Point3D sphereOrigin, double sphereRadius)
        {
            // Shifting the ray origin by the centre reduces the problem to the origin-centred
            // case.
            Point3D sr = rayOrigin - sphereOrigin;
            double t1, t2;
            double a = Point3D.Dot(rayDirection, rayDirection);
            double b = 2.0 * Point3D.Dot(rayDirection, sr);
            double c = Point3D.Dot(sr, sr) - sphereRadius * sphereRadius;
            // A negative discriminant means the line misses the sphere. Zero means it grazes it,
            // and then t1 and t2 coincide.
            double discriminant = b * b - 4.0 * a * c;

            //If the discriminant is negative, the ray passes completely by the sphere.
            if (discriminant < 0)
                return null;

            //  Ray intersects at 1 or 2 points, solve for "t" and enter into 
            //	ray equation to solve for the intersection point...
            double dsqrt = Math.Sqrt(discriminant);
            // With rayOrigin (0, 0, -5), centre (0, 0, 0), radius 1 and direction (0, 0, 2): a =
            // 4, b = -20, c = 24, discriminant 16, q = (20 - 4) / 2 = 8. That gives t1 = 2 and t2
            // = 3, half the values for a unit direction.
            double q;
            if (b < 0.0)
                q = (-b - dsqrt) / 2.0;
            else
                q = (-b + dsqrt) / 2.0;
            //compute the two roots
            t1 = q / a;
            t2 = c / q;
            //Sets t1 to the small of the two values
            if (t1 > t2)
            {
                double dtemp = t1;
                t1 = t2;
                t2 = dtemp;
            }
            //t2 is behind the viewer, return nothing because both intersections
            //must be behind it.
            if (t2 < 0)
            {
                return null;
            }
            // t1 is negative and t2 is not, ray origin inside sphere
            else if (t1 < 0)
            {
                // Origin inside the sphere: the distance to the exit point is returned.
                return t2;
            }
            // t1 and t2 are both positive, take the closer point to the ray origin
            else
            {
                // Both roots are non-negative, so the nearer one is returned; an origin exactly on
                // the surface yields 0.
                return t1;
            }
        }
        #endregion
    }
}
