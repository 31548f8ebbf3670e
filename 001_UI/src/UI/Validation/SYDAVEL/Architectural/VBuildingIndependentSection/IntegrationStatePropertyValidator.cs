/*
 * Checks each independent section's integration state, which must hold exactly one value, and
 * applies a stricter rule for Lite projects. The city-model overload records whether the project
 * type is Lite in the isLite field before visiting each section, so calling the section overload
 * on its own uses whatever that field last held. Outside Lite mode, a value missing from the
 * integration-state code list is an error, and any listed value other than 1001 only raises a
 * warning.
 */
using Gml;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class IntegrationStatePropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Written only by the city-model overload; false until that overload has run.
        /// </summary>
        bool isLite = false;
        public string Name
        {
            get
            {
                return "integrationState";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.ProjectProperties.IntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                // The first value is the one judged; an array with more than one value gets the
                // count error and no further checks.
                var value = extraction.ProjectProperties.IntegrationState[0];

                if (extraction.ProjectProperties.IntegrationState.Length != 1)
                {
                    output.OutputError(GeneralErrors.MoreThanOneError(Name), extraction.IndependentSection.AddIDText());
                }
                else if (isLite)
                {
                    if (value != 1004)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IntegrationStateMustBe1004"), extraction.IndependentSection.AddIDText());
                    }
                }
                else if (!List.IntegrationState.Values.Contains(value))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                }
                else if (value != 1001L)
                {
                    output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_IntegrationStateWarning", value.ToString()), extraction.IndependentSection.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            isLite = extraction.ProjectType == ValidationProjectType.Lite;
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
