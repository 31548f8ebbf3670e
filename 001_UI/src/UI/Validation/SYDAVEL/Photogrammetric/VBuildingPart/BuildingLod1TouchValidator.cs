/*
 * Checks that each building part's LOD1 footprint touches or overlaps either its parent building's
 * footprint or the footprint of another part in the same city model, and reports an error for each
 * part that does neither. The city-model overload drives the check: for each part it fills the
 * shared buildingParts field with all other parts, then calls the part overload. That overload
 * depends on buildingParts having been filled first. Footprints come from GetLod1FloorPolygons,
 * and DoesTouch compares them pairwise.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class BuildingLod1TouchValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Every part of the current city model except the one being validated, rebuilt before each
        /// part check.
        /// </summary>
        private List<BuildingPartExtraction> buildingParts;

        public string Name => "BuildingLod1Touch";

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // A part that touches its parent building passes without output.
            if (DoesTouch(extraction.Building, extraction.BuildingPart))
            {

            }
            else
            {
                // Otherwise the part passes if it touches any other part, and the first match
                // returns without output.
                for (int i = 0; i < buildingParts.Count; i++)
                {
                    if (DoesTouch(extraction.BuildingPart, buildingParts[i].BuildingPart))
                    {
                        return;
                    }
                }

                // Reached only when neither the parent nor any other part touches this part.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PartBuildingLod1Touch"),
                                     GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {


            // Example: with three parts, for k = 1 the list holds parts 0 and 2.
            for (int k = 0; k < extraction.BuildingPartExtractions.Count; k++)
            {
                // A new list is made for each part, so the previous part's list is not carried
                // over.
                buildingParts = new List<BuildingPartExtraction>();
                for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
                {
                    if (k == i)
                        continue;
                    else
                        buildingParts.Add(extraction.BuildingPartExtractions[i]);
                }
                Validate(extraction.BuildingPartExtractions[k], output);
            }
        }

        private List<NetTopologySuite.Geometries.Polygon> GetLod1FloorPolygons(AbstractBuilding building)
        {
            // Returns null when there is no LOD1 solid, and DoesTouch treats null as touching.
            if (building.Lod1Solid != null && building.Lod1Solid.Element is Solid)
            {
                Solid buildingLod1Solid = building.Lod1Solid.Element as Solid;
                CompositeSurface compositeSurface = buildingLod1Solid.Exterior.Element as CompositeSurface;
                var surfaceMembers = compositeSurface.SurfaceMembers.Elements;

                // First pass finds the lowest Y over all exterior ring points, with Y taken as the
                // vertical axis.
                double minHeight = double.MaxValue;

                for (int i = 0; i < surfaceMembers.Count; i++)
                {
                    Polygon polygon = surfaceMembers[i].Element as Polygon;
                    if (polygon.Exterior != null && polygon.Exterior.Element != null)
                    {
                        var polygonPoints = polygon.Exterior.Element.Points.Elements;
                        for (int j = 0; j < polygonPoints.Count; j++)
                        {
                            if (minHeight > polygonPoints[j].Element.Pos.Value.Y)
                            {
                                minHeight = polygonPoints[j].Element.Pos.Value.Y;
                            }
                        }
                    }

                }

                List<NetTopologySuite.Geometries.Polygon> polygons = new List<NetTopologySuite.Geometries.Polygon>();
                // Second pass keeps only faces whose every point lies exactly at that lowest Y.
                // Example: a box with its base at Y = 0 and its roof at Y = 10 yields just the
                // base face.
                for (int i = 0; i < surfaceMembers.Count; i++)
                {
                    Polygon polygon = surfaceMembers[i].Element as Polygon;
                    bool isFloor = true;
                    if (polygon.Exterior != null && polygon.Exterior.Element != null)
                    {
                        var polygonPoints = polygon.Exterior.Element.Points.Elements;

                        NetTopologySuite.Geometries.Coordinate[] coordinates = new NetTopologySuite.Geometries.Coordinate[polygonPoints.Count];
                        for (int j = 0; j < polygonPoints.Count; j++)
                        {
                            if (minHeight != polygonPoints[j].Element.Pos.Value.Y)
                            {
                                isFloor = false;
                                // The partly filled coordinate array is dropped because the face
                                // is not added.
                                break;
                            }
                            // Projects onto the horizontal plane by using X and Z and dropping Y.
                            coordinates[j] = new NetTopologySuite.Geometries.Coordinate(polygonPoints[j].Element.Pos.Value.X, polygonPoints[j].Element.Pos.Value.Z);
                        }
                        if (isFloor)
                        {
                            polygons.Add(new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(coordinates)));
                        }

                    }
                }
                return polygons;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns true when either building lacks an LOD1 solid, or when some pair of valid
        /// footprint polygons touches or overlaps with positive area.
        /// </summary>
        private bool DoesTouch(AbstractBuilding lhs, AbstractBuilding rhs)
        {
            var lhsFloorPolygons = GetLod1FloorPolygons(lhs);
            var rhsFloorPolygons = GetLod1FloorPolygons(rhs);
            if (lhsFloorPolygons != null && rhsFloorPolygons != null)
            {
                for (int i = 0; i < lhsFloorPolygons.Count; i++)
                {
                    // Invalid polygons are skipped, so a building whose footprints are all invalid
                    // never matches.
                    if (lhsFloorPolygons[i].IsValid)
                    {
                        for (int j = 0; j < rhsFloorPolygons.Count; j++)
                        {
                            if (rhsFloorPolygons[j].IsValid)
                            {

                                if (lhsFloorPolygons[i].Touches(rhsFloorPolygons[j]))
                                {
                                    return true;
                                }
                                // Touches is false when interiors overlap, so overlap is detected
                                // here by positive intersection area instead; an intersection
                                // along a shared line has zero area.
                                var intersection = lhsFloorPolygons[i].Intersection(rhsFloorPolygons[j]);
                                if (!intersection.IsEmpty && intersection.Area > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Missing geometry on either side counts as touching, so no error is raised for
                // it.
                return true;
            }
            return false;
        }


    }
}
