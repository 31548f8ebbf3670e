/*
 * Checks that each independent section has exactly one Takbis property identity number and that it
 * agrees with the integration state. When the first integration-state value is anything other than
 * 1001, the number must be -1; with state 1001 any value is accepted here. The city-model overload
 * runs the check for every section.
 */
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class TakbisPropertyIdentityNumberPropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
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
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                // The first value is the one judged; with more than one value only the duplicate
                // error is reported.
                var value = extraction.ProjectProperties.TakbisPropertyIdentityNumber[0];

                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                }
                else if (extraction.ProjectProperties.IntegrationState != null)
                {
                    long integrationState = extraction.ProjectProperties.IntegrationState[0];
                    if (integrationState != 1001)
                    {
                        // Example: state 1002 with number 12345 raises the mismatch error, while
                        // state 1002 with -1 passes.
                        if (value != -1)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TakbisIDAndIntegrationStateNotSuit"), extraction.IndependentSection.AddIDText());
                        }
                    }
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
