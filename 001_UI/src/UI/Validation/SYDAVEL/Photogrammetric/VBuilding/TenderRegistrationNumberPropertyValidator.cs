/*
 * Checks the tender registration number in the project properties. It must be present, contain
 * only letters or digits, be a single value, and equal the tender reference that the
 * CityModelExtraction overload stores before delegating to the building overload.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class TenderRegistrationNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "tenderRegistrationNumber";

        /// <summary>
        /// Copied from the UI information by the CityModelExtraction overload before each building
        /// check.
        /// </summary>
        private string tenderRef;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TenderRegistrationNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                var temp = extraction.ProjectProperties.TenderRegistrationNumber[0];
                // Only the first value is scanned, and the break limits this to one error however
                // many characters fail, so "AB-1/2" gives a single message; Char.IsLetterOrDigit
                // also accepts Unicode letters outside the Latin alphabet.
                for (int j = 0; j < temp.Length; j++)
                {
                    if (!Char.IsLetterOrDigit(temp[j]))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TenderMustContainOnlyAlphaNumeric"), GeneralUtilities.AddIDText(extraction.Building));
                        break;
                    }
                }

                // This count test runs after the character scan, so two values yield the character
                // result for the first value and also the more-than-one error. With exactly one
                // value, the match against tenderRef is an ordinal, case-sensitive comparison.
                if (extraction.ProjectProperties.TenderRegistrationNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.MoreThanOneError(Name), GeneralUtilities.AddIDText(extraction.Building));
                }
                else if (extraction.ProjectProperties.TenderRegistrationNumber[0] != tenderRef)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            tenderRef = extraction.PhotoUIInformations.TenderRef;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
