/*
 * Checks the single planArea value of each terrace. A missing value, more than one value or NaN
 * each give one error and stop the check. Otherwise any value of zero or below, except exactly -1,
 * is reported with a plan-area error. The CityModelExtraction overload runs this for every terrace
 * extraction.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class PlanAreaPropertyValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "planArea";

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.PlanArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
                return;
            }
            // value is read before the length check, but it is only used once the duplicate case
            // has returned.
            double value = extraction.ProjectProperties.PlanArea[0];
            if (extraction.ProjectProperties.PlanArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
                return;
            }
            if (double.IsNaN(value))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
                return;
            }
            // Worked cases: 0 and -2 give the error, while -1 and 12.5 pass.
            if (value != (-1) && value <= 0)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PlanAreaError"), GeneralUtilities.AddIDText(extraction.Terrace));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
