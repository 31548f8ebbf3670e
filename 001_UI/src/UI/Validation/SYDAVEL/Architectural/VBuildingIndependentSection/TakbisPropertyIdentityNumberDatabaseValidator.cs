/*
 * Reports an independent section whose first integration-state value is 1001 but for which no
 * database information was loaded, naming it by its Takbis property identity number. Sections
 * lacking either the Takbis number or the integration state are skipped without output. The
 * city-model overload runs the check for each section.
 */
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class TakbisPropertyIdentityNumberDatabaseValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "takbisPropertyIdentityNumber";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null && extraction.ProjectProperties.IntegrationState != null)
            {
                if (extraction.DatabaseInformation == null && extraction.ProjectProperties.IntegrationState[0] == 1001)
                {
                    // Both the message argument and the reported location are the first Takbis
                    // number, not the section's ID text.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DBCouldNotLoadedIndependentSection", extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString()), extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
