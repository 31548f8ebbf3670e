/*
 * Validates a building's LoD2 terrain intersection curve. The curve must exist and have curve
 * members, and its first member must be a closed line string. When the first geometry suitability
 * value is 1002, the code also compares the highest Y value on the curve with the lowest Y value
 * of the storey that the storey counts select. The city-model overload supplies the storey list
 * through a field and skips the whole check for one combination of project type and suitability
 * value.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class TerrainIntersectionValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Assigned by the city-model overload just before it calls the building overload, which
        /// reads it in the ground-level comparison.
        /// </summary>
        private List<StoreyExtraction> storeyExtractions;

        public string Name => "terrainIntersection";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;

            if (building.Lod2TerrainIntersection == null || building.Lod2TerrainIntersection.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), building.AddIDText());
                return;
            }

            if (building.Lod2TerrainIntersection.Element != null)
            {
                MultiCurve multiCurve = building.Lod2TerrainIntersection.Element;
                // A missing, null or empty curve-member list is reported as "CurveMembers" not
                // found.
                if ((multiCurve.CurveMembers == null || multiCurve.CurveMembers.Elements == null) || multiCurve.CurveMembers.Elements.Count == 0)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("CurveMembers"), building.AddIDText());
                    return;
                }

                List<SingleInnerClassNodeProperty<AbstractCurve>> curveMembers = multiCurve.CurveMembers.Elements;
                // Only the first curve member is tested for closure and must be a line string.
                LineString lineString = curveMembers[0].Element as LineString;
                if (lineString == null)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("TerrainIntersection-LinearString"), building.AddIDText());
                    return;
                }

                List<SingleInnerClassNodeProperty<Point>> presentpoints = lineString.Points.Elements;
                CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D firstPoint = presentpoints[0].Element.Pos.Value;
                CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D lastPoint = presentpoints[presentpoints.Count - 1].Element.Pos.Value;
                // The curve counts as closed when its first and last points are at most 0.000001
                // apart, so (0,0,0) and (0,0,0.00001), which are 0.00001 apart, are reported as
                // not closed.
                if (firstPoint.DistanceTo(lastPoint) > 0.000001)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TICNotClosed"), building.AddIDText());
                }

                if (extraction.ProjectProperties.GeometrySuitability != null)
                {
                    // The ground-level comparison runs only when the first suitability value is
                    // 1002.
                    if (extraction.ProjectProperties.GeometrySuitability[0] == 1002)
                    {
                        // tempY starts at 0 and is raised to the largest Y value over all points
                        // of all curve members, so it stays 0 when every Y value is 0 or below.
                        double tempY = 0;
                        double groundY;
                        for (int i = 0; i < curveMembers.Count; i++)
                        {
                            LineString ls = curveMembers[i].Element as LineString;
                            for (int x = 0; x < ls.Points.Elements.Count; x++)
                            {
                                if (tempY < ls.Points.Elements[x].Element.Pos.Value.Y)
                                {
                                    tempY = ls.Points.Elements[x].Element.Pos.Value.Y;
                                }
                            }
                        }

                        // minYList receives one entry per storey: the lowest Y value over the
                        // exterior-ring points of its polygon members, or double.MaxValue when the
                        // storey has no geometry or no polygons.
                        List<double> minYList = new List<double>();
                        for (int storeyIndex = 0; storeyIndex < storeyExtractions.Count; storeyIndex++)
                        {
                            double temp = double.MaxValue;
                            if (storeyExtractions[storeyIndex].Storey.Geometry != null && storeyExtractions[storeyIndex].Storey.Geometry.Element != null)
                            {
                                MultiSurface multiSurface = storeyExtractions[storeyIndex].Storey.Geometry.Element as MultiSurface;
                                if (multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null)
                                {
                                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfacemebers = multiSurface.SurfaceMembers.Elements;
                                    for (int x = 0; x < surfacemebers.Count; x++)
                                    {
                                        if (surfacemebers[x].Element is Polygon)
                                        {
                                            Polygon pSurface = surfacemebers[x].Element as Polygon;
                                            List<SingleInnerClassNodeProperty<Point>> points = pSurface.Exterior.Element.Points.Elements;
                                            for (int surfY = 0; surfY < points.Count; surfY++)
                                            {
                                                if (points[surfY].Element.Pos.Value.Y < temp)
                                                {
                                                    temp = points[surfY].Element.Pos.Value.Y;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            minYList.Add(temp);
                        }
                        // Sorting the list ascending orders the storeys by their lowest point, so
                        // an index in this list counts storeys upward from the bottom.
                        minYList.Sort();
                        if (building.StoreysAboveGround != null && building.StoreysAboveGround.Value.HasValue && building.StoreysBelowGround != null && building.StoreysBelowGround.Value.HasValue)
                        {
                            // Example: with 2 storeys below ground and 0 above, index 1 picks the
                            // higher basement storey. With 2 below and 3 above, index 2 picks the
                            // third-lowest storey, the first one above ground.
                            if (building.StoreysAboveGround.Value.Value == 0)
                            {
                                groundY = minYList[building.StoreysBelowGround.Value.Value - 1];
                            }
                            else
                            {
                                groundY = minYList[building.StoreysBelowGround.Value.Value];
                            }

                            // If the selected storey's lowest Y and the curve's highest Y differ
                            // by more than 0.001, both values are reported.
                            if (System.Math.Abs(groundY - tempY) > 0.001)
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TICandGroundFloorSuit", groundY.ToString(), tempY.ToString()), building.AddIDText());
                            }
                        }
                    }
                }
            }
            else
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TerrainIntersectionMultiCurveNotFound"), building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // For the Guncelleme project type with a first suitability value of 1004, the terrain
            // intersection is not checked at all.
            if (extraction.ProjectType == ValidationProjectType.Guncelleme && extraction.BuildingExtraction.ProjectProperties.GeometrySuitability != null && extraction.BuildingExtraction.ProjectProperties.GeometrySuitability[0] == 1004)
            {
                return;
            }
            else
            {
                // The storey list must be stored before delegating, because the building overload
                // reads it when the suitability value is 1002.
                storeyExtractions = extraction.StoreyExtractions;
                Validate(extraction.BuildingExtraction, output);
            }
        }
    }
}
