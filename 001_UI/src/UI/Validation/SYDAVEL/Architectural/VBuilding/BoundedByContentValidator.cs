/*
 * Checks that a building's boundary surfaces are only roof and wall surfaces, with exactly one
 * roof and at least three walls. Each non-null entry is counted by type, and every entry of any
 * other surface type is reported on its own. The count checks run only after the whole list has
 * been walked. The city-model overload passes its building extraction to the same check.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class BoundedByContentValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByContent"; public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            var roofCount = 0;
            var wallCount = 0;
            // When the boundary collection or its list is missing, nothing is reported, not even
            // the count errors.
            if (extraction.Building.BoundedBys != null && extraction.Building.BoundedBys.Elements != null)
            {
                var aList = extraction.Building.BoundedBys.Elements;
                for (var count = 0; count < aList.Count; count++)
                {
                    if (aList[count] == null || aList[count].Element == null)
                    {
                        continue;
                    }
                    if (aList[count].Element is RoofSurface)
                    {
                        roofCount++;
                    }
                    else if (aList[count].Element is WallSurface)
                    {
                        wallCount++;
                    }
                    else
                    {
                        // This gives one error per offending entry, so two foreign surfaces give
                        // two errors, and neither adds to either count.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", aList[count].Element.GmlLocalName, "WallSurface and RoofSurface"), GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
                // Example: one roof, two walls and one other surface yield an invalid-type error
                // and a wall-count error quoting 2.
                if (roofCount != 1)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PhotoRoofSurfaceCountError", roofCount.ToString()), GeneralUtilities.AddIDText(extraction.Building));
                }
                if (wallCount < 3)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WallCountCheck", wallCount.ToString()), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        { this.Validate(extraction.BuildingExtraction, output); }
    }
}
