/*
 * Checks each independent section part's calculatedArea project property and compares it with
 * areas taken from the room itself. After the existence, duplicate and positivity checks, the
 * value is compared with a floor area that GetFloorArea sums from the room's FloorSurface
 * polygons. When the room has a planArea attribute, the value is also compared with that. Both
 * comparisons allow a relative difference of 10%. The plan-area mismatch is reported only when the
 * geometrySuitability attribute is 1001. The CityModelExtraction overload runs this for every part
 * in order.
 */
using Gml;
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    /// <summary>
    /// Validates 'calculatedArea' property
    ///     Room
    /// </summary>
    public sealed class CalculatedAreaPropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "calculatedArea";

        /// <summary>
        /// Largest allowed relative gap between calculatedArea and the summed floor area, measured
        /// against the floor area.
        /// </summary>
        private const double calculatedAreaErrorRateLimit = 0.1; // 10%
        /// <summary>
        /// Same kind of limit for the gap to planArea, measured against planArea.
        /// </summary>
        private const double calculatedAreaPlanAreaErrorRate = 0.1; // 10%
        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.CalculatedArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
                return;
            }

            double calculatedArea = extraction.ProjectProperties.CalculatedArea[0];

            // With more than one value only the duplicate error is reported. The area comparisons
            // run only for a single value that is positive and not NaN.
            if (extraction.ProjectProperties.CalculatedArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Room.AddIDText());
            }
            else if (calculatedArea <= 0 || double.IsNaN(calculatedArea))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Room.AddIDText());
            }
            else
            {
                double floorArea = GetFloorArea(extraction.Room);
                // Relative error against the floor area: calculatedArea 111 with floorArea 100
                // gives 0.11, which exceeds 0.1 and is reported, while 110 gives exactly 0.1 and
                // passes. If floorArea is 0 the division yields infinity or NaN, but the floorArea
                // > 0 test below suppresses the message.
                double error = Math.Abs(calculatedArea - floorArea) / floorArea;
                if (floorArea > 0 && error > calculatedAreaErrorRateLimit)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey(
                        "LK_CalculatedAreaNotEqualFloorArea", calculatedArea.ToString(), floorArea.ToString(), error.ToString()), extraction.Room.AddIDText());
                }

                // A planArea of -1 is treated as absent, and only the first planArea attribute is
                // used. For example, calculatedArea 90 with planArea 100 gives 0.1, which is not
                // over the limit.
                var planArea = extraction.Room.DoubleAttributes.FilterByName("planArea");
                if (planArea != null && planArea.Count > 0 && planArea[0].Value != -1d)
                {
                    double calculatedAreaAndPlanAreaError = Math.Abs(calculatedArea - planArea[0].Value) / planArea[0].Value;
                    if (calculatedAreaAndPlanAreaError > calculatedAreaPlanAreaErrorRate)
                    {
                        var geometrySuitability = extraction.Room.IntAttributes.FilterByName("geometrySuitability");
                        if (geometrySuitability != null && geometrySuitability.Count > 0)
                        {
                            // Even a large plan-area gap produces no error unless
                            // geometrySuitability exists and its first value is 1001.
                            if (geometrySuitability[0].Value == 1001)
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey(
                                    "LK_CalculatedAreaNotEqualPlanArea"), extraction.Room.AddIDText());
                            }
                        }
                    }

                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }

        /// <summary>
        /// Sums the area of every Polygon member of every FloorSurface boundary that has a
        /// Lod4MultiSurface, skipping other boundary types and non-polygon members. Each polygon is
        /// flattened by taking the X and Z of each point, so the area is measured in the X-Z plane.
        /// </summary>
        private double GetFloorArea(Room room)
        {
            var floorArea = 0.0;
            var boundedBy = room.BoundedBys.Elements;
            for (var i = 0; i < boundedBy.Count; i++)
            {
                if (boundedBy[i].Element is FloorSurface)
                {
                    if (boundedBy[i].Element.Lod4MultiSurface == null || boundedBy[i].Element.Lod4MultiSurface.Element == null)
                        continue;
                    var surfaceMembers = boundedBy[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                    for (var j = 0; j < surfaceMembers.Count; j++)
                    {
                        if (surfaceMembers[j].Element is Polygon)
                        {
                            var surface = surfaceMembers[j].Element as Polygon;
                            var exteriorPoints = surface.Exterior.Element.Points.Elements;
                            
                            var coordinates = new NetTopologySuite.Geometries.Coordinate[exteriorPoints.Count];
                            for (var z = 0; z < exteriorPoints.Count; z++)
                            {
                                // Y is dropped here, so a closed ring through (0,y,0), (4,y,0),
                                // (4,y,3) and (0,y,3) has area 12 whatever y is.
                                coordinates[z] = new NetTopologySuite.Geometries.Coordinate(exteriorPoints[z].Element.Pos.Value.X, exteriorPoints[z].Element.Pos.Value.Z);
                            }

                            var outerRing = new NetTopologySuite.Geometries.LinearRing(coordinates);

                            var interiorRings = surface.Interiors.Elements;
                            var innerRings = new NetTopologySuite.Geometries.LinearRing[interiorRings.Count];

                            for (var k = 0; k < interiorRings.Count; k++){
                                var interiorPoints = interiorRings[k].Element.Points.Elements;
                                var points2 = new NetTopologySuite.Geometries.Coordinate[interiorPoints.Count];
                                for (var z = 0; z < interiorPoints.Count; z++)
                                {
                                    // Interior rings are flattened the same way, so holes line up
                                    // with the exterior in the X-Z plane.
                                    points2[z] = new NetTopologySuite.Geometries.Coordinate(interiorPoints[z].Element.Pos.Value.X, interiorPoints[z].Element.Pos.Value.Z);
                                }

                                innerRings[k] = new NetTopologySuite.Geometries.LinearRing(points2);
                            }

                            // NetTopologySuite's Polygon.Area subtracts the holes and does not
                            // depend on winding direction. A 4 by 3 exterior with one 1 by 1
                            // interior ring therefore adds 11.
                            var polygonExp = new NetTopologySuite.Geometries.Polygon(outerRing, innerRings);
                            floorArea += polygonExp.Area;
                        }
                    }
                }
            }
            return floorArea;
        }
    }
}
