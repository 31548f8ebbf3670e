/*
 * Passes each non-null boundary surface of a building to the shared surface name check, labelling
 * its messages with the building's ID text. Nothing is reported when the boundary collection or
 * its list is absent, and null entries are skipped rather than reported. The city-model overload
 * delegates to the building overload.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class BoundedBysNamesValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByNames"; public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.BoundedBys != null && extraction.Building.BoundedBys.Elements != null)
            {
                var aList = extraction.Building.BoundedBys.Elements;
                for (var count = 0; count < aList.Count; count++)
                {
                    if (aList[count] == null || aList[count].Element == null)
                    {
                        continue;
                    }
                    // The name check decides what counts as valid; this loop only feeds it each
                    // surface.
                    GeneralSurfaceControls.ControlSurfaceName(aList[count].Element, output, GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        { this.Validate(extraction.BuildingExtraction, output); }
    }
}
