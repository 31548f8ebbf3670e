/*
 * Checks a building's LoD1 geometry: it must be a Solid whose exterior is a CompositeSurface made
 * of inline polygons. It then sorts polygons by height in two passes. The first pass takes the Y
 * of each polygon's first vertex and finds the lowest and highest of these. The second pass counts
 * polygons whose every vertex sits at one of those two levels, and an error is reported when
 * either count exceeds three. The model-level overload only forwards the building extraction.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class Lod1SolidValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod1Solid";
        private const int POLYGON_COUNT_LIMIT = 3;
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.Lod1Solid == null || extraction.Building.Lod1Solid.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else if (!(extraction.Building.Lod1Solid.Element is Solid))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SolidNotFoundInLod1Solid"), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                Solid solid = extraction.Building.Lod1Solid.Element as Solid;
                if (!(solid.Exterior.Element is CompositeSurface))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CompositeSurfaceNotFoundInLod1Solid"), GeneralUtilities.AddIDText(extraction.Building));
                    // Without a composite surface nothing else can be inspected, so the method
                    // stops after this one error.
                    return;
                }
                int topPolygonTotalCount = 0;
                int bottomPolygonTotalCount = 0;

                // The limits start at opposite extremes so that the first polygon's Y sets both of
                // them; if no polygon has points, they keep these values.
                double lowerLimit = double.MaxValue;
                double upperLimit = double.MinValue;

                List<Polygon> polygons = new List<Polygon>();

                CompositeSurface compositeSurface = solid.Exterior.Element as CompositeSurface;

                for (int i = 0; i < compositeSurface.SurfaceMembers.Elements.Count; i++)
                {
                    // A member given by reference instead of inline is reported and skipped, so it
                    // is neither collected nor used for the limits.
                    if (compositeSurface.SurfaceMembers.Elements[i].hRefId != string.Empty)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1SurfaceMembersNotInline"), GeneralUtilities.AddIDText(extraction.Building));
                        continue;
                    }
                    if (compositeSurface.SurfaceMembers.Elements[i].Element is Polygon)
                    {
                        Polygon polygon = compositeSurface.SurfaceMembers.Elements[i].Element as Polygon;
                        polygons.Add(polygon);

                        if (polygon.Exterior != null && polygon.Exterior.Element != null && polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null && polygon.Exterior.Element.Points.Elements.Count > 0)
                        {
                            // Only the first vertex of each exterior ring feeds the limits; for
                            // first-vertex Y values of 0, 0 and 10, lowerLimit is 0 and upperLimit
                            // is 10.
                            upperLimit = System.Math.Max(upperLimit, polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                            lowerLimit = System.Math.Min(lowerLimit, polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                        }
                    }
                    else
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometryInCompositeSurface"), GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
                for (int i = 0; i < polygons.Count; i++)
                {
                    // Both flags start true, so a polygon with no exterior points is counted at
                    // the lower level.
                    bool isLowerLimit = true;
                    bool isTopLimit = true;
                    Polygon polygon = polygons[i];
                    if (polygon.Exterior != null && polygon.Exterior.Element != null && polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null && polygon.Exterior.Element.Points.Elements.Count > 0)
                    {
                        var temp = polygon.Exterior.Element.Points.Elements;
                        for (int j = 0; j < temp.Count; j++)
                        {
                            // One vertex more than 0.001 away from a level rules the polygon out
                            // of that level; with limits 0 and 10, a wall with vertices at 0 and
                            // 10 matches neither level and is not counted.
                            if (System.Math.Abs(temp[j].Element.Pos.Value.Y - lowerLimit) > 0.001)
                            {
                                isLowerLimit = false;
                            }
                            if (System.Math.Abs(temp[j].Element.Pos.Value.Y - upperLimit) > 0.001)
                            {
                                isTopLimit = false;
                            }
                        }
                    }
                    // A polygon that matches the lower level is counted in topPolygonTotalCount
                    // and is tested against the upper level only if it does not; when the two
                    // levels are equal, each matching polygon is counted once, here.
                    if (isLowerLimit)
                    {
                        topPolygonTotalCount++;
                    }
                    else if (isTopLimit)
                    {
                        bottomPolygonTotalCount++;
                    }
                }

                // topPolygonTotalCount, the lower-level count, is reported with the bottom-polygon
                // message key, and the upper-level count below uses the top-polygon key.
                if (topPolygonTotalCount > POLYGON_COUNT_LIMIT)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1BottomPolygonCountError", POLYGON_COUNT_LIMIT.ToString(), topPolygonTotalCount.ToString()), GeneralUtilities.AddIDText(extraction.Building));
                }

                if (bottomPolygonTotalCount > POLYGON_COUNT_LIMIT)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1TopPolygonCountError", POLYGON_COUNT_LIMIT.ToString(), bottomPolygonTotalCount.ToString()), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
