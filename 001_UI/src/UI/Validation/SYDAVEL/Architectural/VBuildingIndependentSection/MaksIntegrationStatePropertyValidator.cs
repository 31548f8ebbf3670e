/*
 * Checks each independent section's maksIntegrationState by project type. For M2023 and Continuity
 * projects it first requires exactly one value found in
 * MaksIndependentSectionIntegrationState.Values. It then requires a fixed code: 1001 for M2023 and
 * 1003 for Continuity. Sections in other project types are not checked through the city-model
 * overload.
 */
using System.Linq;
using UI.Localization;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /*
	 * RULE: Bağımsız Bölüm Objesinde bir adet “Maks Uygunluk Durumu” (maksIntegrationState) genel özniteliği olmalıdır.
     * **RULE: Bağımsız Bölüm Objesinde bir adet “Maks Uygunluk Durumu” (maksIntegrationState) genel özniteliği olmalıdır ve Sözlük değer listesinden değer girilmelidir..
     * RULE: Bağımsız Bölüm Objesinde bir adet “Maks Uygunluk Durumu” (maksIntegrationState) genel özniteliği olmalıdır ve değer listesinden girilmelidir.
	 */

    public sealed class MaksIntegrationStatePropertyValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        public string Name => "maksIntegrationState";

        /// <summary>
        /// Checks only that exactly one value exists; the city-model overload does not call this
        /// method.
        /// </summary>
        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        public void ValidateM2023(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // The list check comes before the fixed-code check, so a value outside the list gets
            // the not-valid message rather than the suitability message.
            if (!MaksIndependentSectionIntegrationState.Values.Contains(extraction.ProjectProperties.MaksIntegrationState[0]))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // Example: a listed value other than 1001 is reported with the expected code, "1001",
            // passed to the localized message.
            if (extraction.ProjectProperties.MaksIntegrationState[0] != 1001)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISMaksSuitability", "1001"), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// Identical to ValidateM2023 except that the required code is 1003.
        /// </summary>
        public void ValidateLite(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (!MaksIndependentSectionIntegrationState.Values.Contains(extraction.ProjectProperties.MaksIntegrationState[0]))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (extraction.ProjectProperties.MaksIntegrationState[0] != 1003)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISMaksSuitability", "1003"), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// The two conditions can't both hold, so each section is checked at most once; M2020 and
        /// any other type produce no output here.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if(extraction.MaksProjectType == ValidationMaksProjectType.M2023)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    ValidateM2023(extraction.IndependentSectionExtractions[i], output);
                }
            }


            if(extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    ValidateLite(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }
}
