/*
 * Checks each independent section's maksIdentityNumber, with the rule chosen by project type.
 * M2020 projects use Validate, which requires the single value to be exactly -1. M2023 and
 * Continuity projects use ValidateLite, which requires a single value above zero. Other project
 * types are not checked.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /*
     * RULE: Bağımsız Bölüm Objesinde bir adet “Maks Proje Kimlik Numarası” (maksIdentityNumber) genel özniteliği olmalıdır ve bu özniteliğin değeri “-1” olmalıdır. 
     */
    public sealed class MaksIdentityNumberValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        public string Name => "maksIdentityNumber";

        /// <summary>
        /// The checks stop at the first failure, so a missing value, a count other than one, or a
        /// value other than -1 each produce exactly one error.
        /// </summary>
        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            // An empty array also takes this branch and gets the duplicate message.
            if (extraction.ProjectProperties.MaksIdentityNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            if (extraction.ProjectProperties.MaksIdentityNumber[0] != -1)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MaksNotMinusOne"), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// Same first two checks as Validate, but here the value must be positive. Example: 0 and
        /// -1 are reported, and 42 passes.
        /// </summary>
        public void ValidateLite(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            if (extraction.ProjectProperties.MaksIdentityNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            if (extraction.ProjectProperties.MaksIdentityNumber[0] <= 0)
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// A project type other than M2020, M2023 or Continuity matches neither branch and gets no
        /// errors from this validator.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if(extraction.MaksProjectType == ValidationMaksProjectType.M2020)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
            else if(extraction.MaksProjectType == ValidationMaksProjectType.M2023 || 
                extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    ValidateLite(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }
}
