/*
 * Checks that each balcony sits against its independent section in plan. Horizontal section faces
 * and the loops from CollectBalkonyFloorPolygons are projected onto the X–Z plane. A balcony
 * passes only if some section loop and some balcony loop share an edge while no pair overlaps by
 * more than 1.0 in area. The model-level Validate stores each balcony's section in the IS field
 * before calling the per-balcony Validate, so that call depends on this order; called directly, it
 * uses whatever section was stored last. An exception for one balcony is reported through
 * OutputException and the loop moves on.
 */
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using NetTopologySuite.Geometries;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LineSegment = NetTopologySuite.Geometries.LineSegment;
using LinearRing = NetTopologySuite.Geometries.LinearRing;
using UI.Localization;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed partial class IndependentSectionTouchControl : IValidator<BalconyExtraction>
    {
        /// <summary>
        /// Set per balcony by the model-level Validate; it is null until then, and the per-balcony
        /// Validate does nothing while it is null.
        /// </summary>
        private GenericCityObject IS;

        private const double DISTANCE_TOLERANCE = 0.001;
        /// <summary>
        /// An overlap area above this value, in squared X/Z units, is reported even when an edge is
        /// shared.
        /// </summary>
        private const double AREA_TOLERANCE = 1.0;

        public string Name
        {
            get { return "independentSection/balkonyTouchControl"; }
        }

        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            if (IS != null)
            {
                var isLoops = CollectISFloorPolygons();
                var balkonyLoops = CollectBalkonyFloorPolygons(extraction.Balcony);

                // With no loops on either side there is nothing to compare, so no error is
                // written.
                if (isLoops.Count == 0 || balkonyLoops.Count == 0)
                {
                    // Independent section or balcony not found
                    return;
                }

                // isolatedBalcony becomes true once any section edge and balcony edge lie on one
                // line within tolerance. intersectionAreaLessThanOne becomes true when an overlap
                // exceeds AREA_TOLERANCE. Either flag stops both loops.
                bool isolatedBalcony = false;
                bool intersectionAreaLessThanOne = false;
                for (int i = 0; i < isLoops.Count && !isolatedBalcony && !intersectionAreaLessThanOne; i++)
                {
                    var isLoop = isLoops[i];
    
                    Coordinate[] coordinates1 = new Coordinate[isLoop.Length];
                    for (int k = 0; k < isLoop.Length; k++)
                    {
                        // Y is dropped because the collected section loops are flat in Y, leaving
                        // the plan shape in X and Z; NetTopologySuite's LinearRing throws for an
                        // unclosed point list, and the model-level catch then reports it.
                        coordinates1[k] = new Coordinate(isLoop[k].X, isLoop[k].Z);
                    }
                    var polygon = new Polygon(new LinearRing(coordinates1));
    
                    for (int j = 0; j < balkonyLoops.Count && !isolatedBalcony && !intersectionAreaLessThanOne; j++)
                    {
                        var balkonyLoop = balkonyLoops[j];
    
                        Coordinate[] coordinates2 = new Coordinate[balkonyLoop.Length];
                        for (int k = 0; k < balkonyLoop.Length; k++)
                        {
                            coordinates2[k] = new Coordinate(balkonyLoop[k].X, balkonyLoop[k].Z);
                        }
                        var polygon2 = new Polygon(new LinearRing(coordinates2));
    
                        var intersection = polygon2.Intersection(polygon);
                        if (intersection != null && !intersection.IsEmpty)
                        {
                            // Touching loops intersect only in lines or points with zero area; in
                            // NetTopologySuite MultiPolygon derives from GeometryCollection, so
                            // overlaps split into pieces are still measured.
                            if (intersection is Polygon || intersection is GeometryCollection)
                            {
                                if(intersection.Area > AREA_TOLERANCE)
                                {
                                    intersectionAreaLessThanOne = true;
                                    // The break skips the shared-edge check for this pair, the
                                    // outer loop condition then ends the search, and the error
                                    // follows regardless.
                                    break;
                                }
                            }
                        }

                        // Each consecutive point pair of the section loop is tested against each
                        // consecutive pair of the balcony loop; when a loop repeats its first
                        // point at the end, the last pair covers the closing edge.
                        for (int k = 0; k < isLoop.Length - 1 && !isolatedBalcony; k++)
                        {
                            for(int l = 0;l < balkonyLoop.Length - 1 && !isolatedBalcony; l++)
                            {
                                isolatedBalcony = DoesShareSameLineSegment(
                                    new Point3D[] { isLoop[k], isLoop[k + 1] }, 
                                    new Point3D[] { balkonyLoop[l], balkonyLoop[l + 1] });
                            }
                        }
                    }
                }

                // Example: a 2 by 1 balcony whose edge lies on a section edge, touching only along
                // that line, passes. Pushed 0.6 into the section, it overlaps by 2 × 0.6 = 1.2,
                // which exceeds 1.0 and fails.
                if (!isolatedBalcony || intersectionAreaLessThanOne)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BalkonyISTouchControl"), 
                        GeneralUtilities.AddIDText(extraction.Balcony));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            int i = 0;
            while (i < extraction.BalconyExtractions.Count)
            {
                try
                {
                    BalconyExtraction tempExtraction = extraction.BalconyExtractions[i];
                    if (tempExtraction.IndependentSectionExtraction != null)
                    {
                        IS = tempExtraction.IndependentSectionExtraction.IndependentSection;
                        Validate(tempExtraction, output);
                    }
                }
                catch (Exception e)
                {
                    // i is only advanced after the catch, so the exception is attributed to the
                    // balcony that raised it.
                    output.OutputException(e, GeneralUtilities.AddIDText(extraction.BalconyExtractions[i].Balcony));
                }
                i++;
            }
        }

        private List<Point3D[]> CollectISFloorPolygons()
        {
            var isPolygons = new List<Point3D[]>();
            // A section without LOD2 geometry yields no loops, which makes Validate return without
            // output.
            if (IS.Lod2Geometry == null || IS.Lod2Geometry.Element == null) return isPolygons;

            var surfaceMembers = (IS.Lod2Geometry.Element as MultiSurface).SurfaceMembers.Elements;

            for (int i = 0; i < surfaceMembers.Count; i++)
            {
                Point3D[] points = GeneralUtilities.GetPointsOfSurface(surfaceMembers[i].Element).ToArray();

                // Keeps a surface only if every point's Y is within 0.001 of its first point's Y,
                // i.e. a horizontal face. Example: Y values 3.0000, 3.0004 and 2.9998 are kept,
                // while a face spanning 0 to 3 is skipped.
                bool isPointsZeroDifferenceY = true;
                var currentY = points[0].Y;
                for (int k = 0; k < points.Length; k++)
                {
                    if (Math.Abs(points[k].Y - currentY) > DISTANCE_TOLERANCE)
                    {
                        isPointsZeroDifferenceY = false;
                        break;
                    }
                }

                if (!isPointsZeroDifferenceY)
                {
                    continue;
                }
                else isPolygons.Add(points);
            }
            return isPolygons;
        }

        private bool DoesShareSameLineSegment(Point3D[] line1, Point3D[] line2)
        {
            var point1 = new Coordinate(line1[0].X, line1[0].Z);
            var point2 = new Coordinate(line1[1].X, line1[1].Z);
            var l1 = new LineSegment(point1, point2);

            var point3 = new Coordinate(line2[0].X, line2[0].Z);
            var point4 = new Coordinate(line2[1].X, line2[1].Z);
            var l2 = new LineSegment(point3, point4);

            // Edges shorter than 0.1 in plan never count as shared, so tiny slivers cannot satisfy
            // the contact check.
            if (l1.Length < 0.1 || l2.Length < 0.1) return false;

            // LineSegment.Angle comes from Atan2 in the range -π to π; adding π to negative values
            // folds opposite directions together, so -π/2 becomes π/2.
            var l1Angle = l1.Angle < 0 ? l1.Angle + Math.PI : l1.Angle;
            var l2Angle = l2.Angle < 0 ? l2.Angle + Math.PI : l2.Angle;
            var angleDiff = Math.Abs(l1Angle - l2Angle);
            // Parallelism is compared modulo π so angles near 0 and near π match. Segment
            // (0,0)-(2,0) has angle 0 and (3,0)-(1,0) has angle π: the difference is π, min(π, 0)
            // is 0, and their distance is 0, so they count as shared. Collinear segments that only
            // touch at an endpoint also pass.
            return Math.Min(angleDiff, Math.PI - angleDiff) < 0.01 && l1.Distance(l2) < DISTANCE_TOLERANCE;
        }
    }
}
