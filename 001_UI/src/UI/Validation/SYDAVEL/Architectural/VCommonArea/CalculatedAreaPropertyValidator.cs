/*
 * Compares each common-area room's declared calculatedArea with the floor area measured from its
 * geometry and reports a mismatch when the relative difference is more than 10%. A missing or
 * repeated value stops the room's check, while a value that is not positive, or is NaN, is
 * reported and the comparison still runs. GetFloorArea builds NetTopologySuite polygons from the
 * exterior and interior rings of each floor surface, using X and Z and ignoring Y. It adds up
 * their areas and returns whatever sum it has reached if any step throws.
 */
using System;
using static UI.Validation.Utility.GeneralUtilities;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.VCommonArea;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural;
using Gml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class CalculatedAreaPropertyValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "calculatedArea";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            if(extraction.ProjectProperties.CalculatedArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
                return;
            }

            // The first element is taken as the value, and a second element turns the whole
            // property into a duplicate error.
            double area = extraction.ProjectProperties.CalculatedArea[0];

            if(extraction.ProjectProperties.CalculatedArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Room.AddIDText());
                return;
            }

            // NaN is tested separately because NaN <= 0 is false.
            if (area <= 0 || double.IsNaN(area))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Room.AddIDText());
            }

            double floorArea = GetFloorArea(extraction.Room);

            // A zero floor area means no polygons were summed, or the first one failed; returning
            // here also avoids dividing by zero below.
            if (floorArea == 0)
                return;

            // This is the difference relative to the geometry. For example, a declared 111 against
            // a floor area of 100 gives 0.11, which is reported, while 110 gives 0.1, which passes
            // because the test is strictly greater.
            double diff = Math.Abs(area - floorArea) / floorArea;

            if(diff > 0.1)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CalculatedAreaNotEqualFloorArea", area.ToString(), floorArea.ToString(), diff.ToString()), extraction.Room.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }

        /// <summary>
        /// Sums the planar areas of the polygon members of floor boundaries only; a boundary
        /// without a multi-surface and a member that is not a polygon add nothing.
        /// </summary>
        private double GetFloorArea(Gml.Room room)
        {
            double sum = 0;
            // Any exception, for example a null part or a ring that NetTopologySuite rejects, is
            // swallowed, and the partial sum is returned. If the second of two polygons fails,
            // only the first one's area is counted.
            try
            {
                var boundedBys = room.BoundedBys.Elements;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i].Element is FloorSurface)
                    {
                        if (boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                            continue;

                        var surfaceMembers = boundedBys[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            if (surfaceMembers[j].Element is Polygon)
                            {
                                var exterior = ((Polygon)surfaceMembers[j].Element).Exterior.Element.Points.Elements;
                                NetTopologySuite.Geometries.Coordinate[] coordinates = new NetTopologySuite.Geometries.Coordinate[exterior.Count];

                                for (int k = 0; k < exterior.Count; k++)
                                {
                                    // Only X and Z go into the 2D coordinate, so the area is
                                    // measured in the X–Z plane.
                                    coordinates[k] = new NetTopologySuite.Geometries.Coordinate(exterior[k].Element.Pos.Value.X, exterior[k].Element.Pos.Value.Z);
                                }

                                NetTopologySuite.Geometries.LinearRing ExteriorLinearRing = new NetTopologySuite.Geometries.LinearRing(coordinates);
                                var interiors = ((Polygon)surfaceMembers[j].Element).Interiors.Elements;

                                // Each interior ring becomes a hole, so Polygon.Area subtracts its
                                // area from the exterior's.
                                NetTopologySuite.Geometries.LinearRing[] InteriorLinearRings = new NetTopologySuite.Geometries.LinearRing[interiors.Count];

                                for (int k = 0; k < interiors.Count; k++)
                                {
                                    var interiorPoints = interiors[k].Element.Points.Elements;

                                    NetTopologySuite.Geometries.Coordinate[] interiorCoordinates = new NetTopologySuite.Geometries.Coordinate[interiorPoints.Count];

                                    for (int m = 0; m < interiorPoints.Count; m++)
                                    {
                                        interiorCoordinates[m] = new NetTopologySuite.Geometries.Coordinate(interiorPoints[m].Element.Pos.Value.X, interiorPoints[m].Element.Pos.Value.Z);
                                    }

                                    InteriorLinearRings[k] = new NetTopologySuite.Geometries.LinearRing(interiorCoordinates);
                                }

                                NetTopologySuite.Geometries.Polygon nPolygon = new NetTopologySuite.Geometries.Polygon(ExteriorLinearRing, InteriorLinearRings);

                                sum += nPolygon.Area;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return sum;
        }
    }
}
