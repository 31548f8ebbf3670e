/*
 * Checks each independent section's plan net area: it must exist, have one value, not be NaN, and
 * be exactly -1 or above zero. The checks run in that order and stop at the first error, so each
 * section gets at most one error.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /*
     * RULE: Bina objesinde Plan Net Alanı sıfırdan ve -1 dışında herhangi bir değerden küçük olamaz.  
     */
    public sealed class IndependentSectionPlanNetAreaValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        public string Name => "independentSectionPlanNetArea";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.IndependentSectionPlanNetArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            // Read before the duplicate check; when that check fires it returns before this value
            // is used.
            double area = extraction.ProjectProperties.IndependentSectionPlanNetArea[0];
            if (extraction.ProjectProperties.IndependentSectionPlanNetArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (double.IsNaN(area))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // Example: 0 and -0.5 are reported, -1 passes as the allowed marker, and 12.3 passes.
            if(area != -1 && area <= 0)
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// Runs for every section regardless of project type.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
