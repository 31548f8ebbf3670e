/*
 * Flags a terrace whose covering wall is too thin. FindCoveringPolygon gathers the wall surface
 * polygons whose exterior points all lie at the largest Y found among wall points, and unions them
 * into one NTS polygon. Validate then casts 36 lines through that polygon's centroid, one every 5
 * degrees, and measures the pieces each line cuts out of it. The middle value of the sorted
 * lengths is taken as the thickness and compared with THICKNESS_LIMIT. The class keeps no state
 * between calls, so the CityModelExtraction overload simply runs the per-terrace check on each
 * terrace in turn.
 */
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
using NetTopologySuite.Operation.Union;
using UI.Validation.SYDAVEL.CommonControls;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates the facade thickness of balcony.
    /// </summary>
    public sealed class FacadeThicknessValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The limit of the distance between the ground wall surface and wall surfaces.
        /// </summary>
        private const float THICKNESS_LIMIT = 0.049f;

        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "facadeThickness";

        /// <summary>
        /// Validates the facade thickness of balcony.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // BoundedBys may be null, so the null-conditional yields null here, and a terrace with
            // no boundary surfaces is skipped without an error.
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = extraction.Terrace.BoundedBys?.Elements;
            if (boundedByElements == null || boundedByElements.Count == 0)
                return;

            // A null result covers several cases: no bounded-by list, no qualifying wall polygon,
            // or a union that is not a single Polygon (for example two disjoint pieces). Each of
            // them ends the check silently.
            NetTopologySuite.Geometries.Polygon containingPolygon = FindCoveringPolygon(extraction.Terrace);
            if (containingPolygon == null)
                return;

            // The largest distance from the centroid to an envelope corner becomes the half-length
            // of every probe line, so each line reaches past the bounding box on both sides; e.g.
            // a centroid at (0,0) with corners at (±2, ±1) gives sqrt(5) ≈ 2.236.
            NetTopologySuite.Geometries.Coordinate centroid = containingPolygon.Centroid.Coordinate;
            NetTopologySuite.Geometries.Coordinate[] envelopePoints = containingPolygon.Envelope.Coordinates;
            double distance = 0.0;
            for (int i = 0; i < envelopePoints.Length; i++)
            {
                double temporaryDistance = envelopePoints[i].Distance(centroid);
                if (temporaryDistance > distance)
                {
                    distance = temporaryDistance;
                }
            }

            List<double> foundDistances = new List<double>();
            // Angles 0 to 175 in steps of 5 give 36 lines; 180 and above would only repeat the
            // same lines reversed.
            for (double angle = 0; angle < 180; angle += 5.0)
            {
                double angleInRadian = angle * Math.PI / 180;
                NetTopologySuite.Geometries.Coordinate start = new NetTopologySuite.Geometries.Coordinate(centroid.X + distance * Math.Cos(angleInRadian), centroid.Y + distance * Math.Sin(angleInRadian));
                NetTopologySuite.Geometries.Coordinate end = new NetTopologySuite.Geometries.Coordinate(centroid.X - distance * Math.Cos(angleInRadian), centroid.Y - distance * Math.Sin(angleInRadian));
                NetTopologySuite.Geometries.LineString lineString = new NetTopologySuite.Geometries.LineString(new NetTopologySuite.Geometries.Coordinate[] { start, end });
                NetTopologySuite.Geometries.Geometry intersection = lineString.Intersection(containingPolygon);
                // The intersection's coordinates are read in pairs as the two ends of each piece
                // of the line lying inside the polygon, so a line that crosses the polygon twice
                // adds two lengths.
                for (int i = 0; i < intersection.Coordinates.Length; i += 2)
                {
                    foundDistances.Add(intersection.Coordinates[i].Distance(intersection.Coordinates[i + 1]));
                }
                // Sorting keeps the list ordered so the index used below picks its middle value.
                foundDistances.Sort();
            }

            // The median is used rather than the minimum, so a few short cuts near corners cannot
            // decide the result alone. With 36 lengths, index 18 is checked, and a value of 0.03
            // there falls below 0.049 and raises the error. The message shows the rounded limit
            // 0.05.
            if (foundDistances[foundDistances.Count / 2] < THICKNESS_LIMIT)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BalkonySideWallThicknessError", "0.05"), GeneralUtilities.AddIDText(extraction.Terrace));
            }
        }

        /// <summary>
        /// Validates the facade thickness of balcony.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }

        /// <summary>
        /// Gets the union of the wall surface polygons of the balcony lying at the maximum Y value.
        /// </summary>
        /// <param name="balkony">The balcony that will be used.</param>
        private NetTopologySuite.Geometries.Polygon FindCoveringPolygon(BuildingInstallation balkony)
        {
            // Returning null here makes Validate skip the terrace.
            if (balkony.BoundedBys == null || balkony.BoundedBys.Elements == null)
                return null;

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = balkony.BoundedBys.Elements;
            // maxY starts at 0.0, so if every wall point has a negative Y it stays 0, and only
            // polygons lying exactly at Y = 0 can qualify in the second pass.
            double maxY = 0.0;

            // Get max height
            for (int i = 0; i < boundedByElements.Count; i++)
            {
                // Only WallSurface members count; empty members and other boundary surface types
                // are passed over in both passes.
                if (boundedByElements[i].Element == null)
                    continue;
                else if (boundedByElements[i].Element is WallSurface)
                {
                    if (boundedByElements[i].Element.Lod2MultiSurface == null || boundedByElements[i].Element.Lod2MultiSurface.Element == null)
                        continue;
                    MultiSurface surface = boundedByElements[i].Element.Lod2MultiSurface.Element;
                    List<Polygon> polygons;
                    // A multi-surface for which GetGmlPolygonsOfMultiSurface reports failure
                    // contributes no points.
                    if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(surface, out polygons))
                    {
                        for (int j = 0; j < polygons.Count; j++)
                        {
                            // Polygons missing an exterior ring or its points are ignored, and
                            // interior rings are never read.
                            if (polygons[j].Exterior == null || polygons[j].Exterior.Element == null
                                || polygons[j].Exterior.Element.Points == null || polygons[j].Exterior.Element.Points.Elements == null)
                                continue;

                            List<SingleInnerClassNodeProperty<Point>> points = polygons[j].Exterior.Element.Points.Elements;
                            for (int k = 0; k < points.Count; k++)
                            {
                                if (points[k].Element.Pos.Value.Y > maxY)
                                {
                                    maxY = points[k].Element.Pos.Value.Y;
                                }
                            }
                        }
                    }
                }
            }

            // The second pass repeats the first pass's filtering so that it sees the same
            // polygons, this time keeping those lying wholly in the plane Y = maxY.
            List<NetTopologySuite.Geometries.Polygon> foundPolygonsInNTS = new List<NetTopologySuite.Geometries.Polygon>();
            // Try to find polygons in wall surfaces having max y
            for (int i = 0; i < boundedByElements.Count; i++)
            {
                if (boundedByElements[i].Element == null)
                    continue;
                else if (boundedByElements[i].Element is WallSurface)
                {
                    if (boundedByElements[i].Element.Lod2MultiSurface == null || boundedByElements[i].Element.Lod2MultiSurface.Element == null)
                        continue;
                    MultiSurface surface = boundedByElements[i].Element.Lod2MultiSurface.Element;
                    List<Polygon> polygons;
                    if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(surface, out polygons))
                    {
                        for (int j = 0; j < polygons.Count; j++)
                        {
                            if (polygons[j].Exterior == null || polygons[j].Exterior.Element == null
                                || polygons[j].Exterior.Element.Points == null || polygons[j].Exterior.Element.Points.Elements == null)
                                continue;

                            List<SingleInnerClassNodeProperty<Point>> points = polygons[j].Exterior.Element.Points.Elements;
                            bool isCoveringSurface = true;
                            for (int k = 0; k < points.Count; k++)
                            {
                                // Exact equality works because maxY was copied from one of these
                                // point values. A polygon with even one point off that plane is
                                // dropped, e.g. a vertical wall spanning Y 0 to 3 when maxY is 3.
                                if (points[k].Element.Pos.Value.Y != maxY)
                                {
                                    isCoveringSurface = false;
                                }
                            }
                            if (isCoveringSurface)
                            {
                                NetTopologySuite.Geometries.Polygon polygonInNTS;
                                // Only polygons that GetNTSPolygonsOfGmlPolygon converts
                                // successfully join the union.
                                if (MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(polygons[j], out polygonInNTS))
                                {
                                    foundPolygonsInNTS.Add(polygonInNTS);
                                }
                            }
                        }
                    }
                }
            }
            // CascadedPolygonUnion merges touching or overlapping pieces into one geometry; if the
            // result is not a single Polygon, the as cast gives null.
            return CascadedPolygonUnion.Union(foundPolygonsInNTS.ToArray()) as NetTopologySuite.Geometries.Polygon;
        }
    }
}
