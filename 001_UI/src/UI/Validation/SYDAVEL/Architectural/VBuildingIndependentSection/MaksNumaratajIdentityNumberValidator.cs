/*
 * Checks each independent section's maksNumaratajIdentityNumber, but only in M2023 and Continuity
 * projects. In those projects ValidateLite requires exactly one value above zero. The plain
 * Validate overload checks only presence and count, and the city-model overload does not call it.
 * Each section gets at most one error.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class MaksNumaratajIdentityNumberValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        public string Name => "maksNumaratajIdentityNumber";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksNumaratajIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            // Zero values take this branch as well, so an empty array is reported as a duplicate.
            if (extraction.ProjectProperties.MaksNumaratajIdentityNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }
        /// <summary>
        /// Adds a positivity check after presence and count. Example: 0 or -1 is reported as not
        /// valid, and 7 passes.
        /// </summary>
        public void ValidateLite(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksNumaratajIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            if (extraction.ProjectProperties.MaksNumaratajIdentityNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }

            if (extraction.ProjectProperties.MaksNumaratajIdentityNumber[0] <= 0)
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// M2020 and any other project type skip this validator entirely.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.MaksProjectType == ValidationMaksProjectType.M2023 ||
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
