/*
 * Checks a building's tender registration number: it must exist and hold one value. For Lite
 * projects its first value must be empty; for other projects it must be alphanumeric and match the
 * tender reference from the UI information. The CityModelExtraction overload writes the reference
 * and the project type into fields before running the building check, so it must come first.
 */
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class TenderRegistrationNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "tenderRegistrationNumber"; }
        }

        /// <summary>
        /// Tender reference read from ArchUIInformations and compared with the first value in
        /// non-Lite projects.
        /// </summary>
        private string tenderRef;
        /// <summary>
        /// True when the project type is Lite, and selects which rule applies.
        /// </summary>
        private bool isLite;
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TenderRegistrationNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                // A wrong count is reported, but checking goes on with the first value.
                if (extraction.ProjectProperties.TenderRegistrationNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
                }
                if (isLite == true)
                {
                    if (extraction.ProjectProperties.TenderRegistrationNumber[0] != string.Empty)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TenderMustBeEmpty"), extraction.Building.AddIDText());
                    }
                }
                else
                {
                    string firstValue = extraction.ProjectProperties.TenderRegistrationNumber[0];
                    for (int i = 0; i < firstValue.Length; i++)
                    {
                        if (char.IsLetterOrDigit(firstValue[i]) == false)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TenderMustContainOnlyAlphaNumeric"), extraction.Building.AddIDText());
                            // Stops at the first bad character, so a value such as "AB-1/2" gets
                            // one error rather than two.
                            break;
                        }
                    }


                    if (firstValue != tenderRef)
                    {
                        // The message takes the expected reference first and the value found
                        // second.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TenderRegistrationNumbersNotEquals", new[] { tenderRef, firstValue }), extraction.Building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            tenderRef = extraction.ArchUIInformations.TenderRef;
            isLite = extraction.ProjectType == ValidationProjectType.Lite;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
