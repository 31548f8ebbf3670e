/*
 * Checks a building's LOD0 footprint against its LOD2 terrain intersection by comparing Y
 * coordinates. Validate finds the highest Y among the points of the first curve of
 * Lod2TerrainIntersection. It compares that value with the Y of the first point of the exterior
 * ring of the first footprint polygon. When the terrain value is higher, it reports
 * LK_FootPrintTICError. Nothing is checked unless both geometries are present.
 */
using Gml;
using System.Collections.Generic;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class Lod0FootPrintTicValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "footPrintTIC";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.Lod0FootPrint != null && extraction.Building.Lod0FootPrint.Element != null)
            {
                if (extraction.Building.Lod2TerrainIntersection != null && extraction.Building.Lod2TerrainIntersection.Element != null)
                {
                    // The running maximum starts at 0, so the result is never below 0, even when
                    // every point has a negative Y.
                    double lod2TerrainPointsYMax = 0;
                    MultiCurve lod2TerrainIntersectionElement = extraction.Building.Lod2TerrainIntersection.Element;
                    List<SingleInnerClassNodeProperty<AbstractCurve>> curveMembers = lod2TerrainIntersectionElement.CurveMembers.Elements;
                    // Only the first curve member is read, and it is taken as a LineString.
                    LineString lod2TerrainCurveLineString = curveMembers[0].Element as LineString;
                    List<SingleInnerClassNodeProperty<Point>> lod2TerrainPointsList = lod2TerrainCurveLineString.Points.Elements;
                    for (int i = 0; i < lod2TerrainPointsList.Count; i++)
                    {
                        if (lod2TerrainPointsList[i].Element.Pos.Value.Y > lod2TerrainPointsYMax)
                        {
                            lod2TerrainPointsYMax = lod2TerrainPointsList[i].Element.Pos.Value.Y;
                        }
                    }
                    // Only one footprint point is compared: the first point of the exterior ring
                    // of the first surface member, which is taken as a Polygon.
                    double lod0FootPoints = (extraction.Building.Lod0FootPrint.Element.SurfaceMembers.Elements[0].Element as Polygon).Exterior.Element.Points.Elements[0].Element.Pos.Value.Y;
                    // Example: terrain Ys of 10.0, 12.5 and 11.0 give a maximum of 12.5. A
                    // footprint Y of 12.0 is lower and raises the error, while a footprint Y of
                    // 12.5 passes because equal values are allowed.
                    if (lod2TerrainPointsYMax > lod0FootPoints)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintTICError"), GeneralUtilities.AddIDText(extraction.Building));
                    }

                }

            }
        }
        /// <summary>
        /// Forwards the extraction's BuildingExtraction to the building overload.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
