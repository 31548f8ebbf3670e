/*
 * Checks a building's gml:id in three stages: the id must exist, must start with "FB_", and must
 * have a GUID after the prefix; each stage reports its own error and stops the later ones. The
 * model-level overload only forwards the building extraction.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class GmlIDPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "id";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.Id == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else if (!extraction.Building.Id.Value.StartsWith("FB_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                var temp = extraction.Building.Id.Value;
                // Split keeps only the text between the first and second underscore, so "FB_1234"
                // tests "1234", which fails Guid.TryParse and reports an invalid GUID.
                var value = temp.Split('_')[1];
                if (!Guid.TryParse(value, out Guid guid))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
