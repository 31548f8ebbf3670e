/*
 * Runs the shared polygon intersection check on every boundary surface of a building except roof
 * surfaces, and the findings go straight to the given output. The city-model overload delegates to
 * the building overload.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByPolygonIntersection";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A missing boundary collection is not an error here; the check simply has nothing to
            // examine.
            if (extraction.Building.BoundedBys == null || extraction.Building.BoundedBys.Elements == null)
            {
                return;
            }
            var aList = extraction.Building.BoundedBys.Elements;
            for (var count = 0; count < aList.Count; count++)
            {
                if (aList[count] == null || aList[count].Element == null)
                {
                    continue;
                }
                // Roofs are skipped before the shared check, so only walls and other surface types
                // reach it.
                if (aList[count].Element is Gml.RoofSurface)
                {
                    continue;
                }
                GeneralUtilities.CheckIntersectionPolygons(aList[count].Element, output);
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        { this.Validate(extraction.BuildingExtraction, output); }
    }
}
