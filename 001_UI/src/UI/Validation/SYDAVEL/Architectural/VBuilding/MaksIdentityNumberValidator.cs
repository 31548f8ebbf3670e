/*
 * Checks a building's Maks identity number property, choosing the rule from the city model
 * extraction's project type. For M2020 the single value must be exactly -1. For M2023 and
 * Continuity the lighter rule requires a single positive value. Any other project type runs no
 * check. Both rules first report a missing property, then a value count other than one, each rule
 * with its own message for the count.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Architectural model asamasini dogrulamak icin implement edilen validator sinifi.
    /// </summary>
    public sealed class MaksIdentityNumberValidator : IValidator<CityModelExtraction>, IValidator<BuildingExtraction>
    {
        public string Name
        {
            get => "maksIdentityNumber";
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (extraction.ProjectProperties.MaksIdentityNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    // Under the M2020 rule any value other than -1, for example 42, reports
                    // LK_MaksNotMinusOne.
                    if(extraction.ProjectProperties.MaksIdentityNumber[0] != -1)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MaksNotMinusOne"), extraction.Building.AddIDText());
                    }
                }
            }
        }

        /// <summary>
        /// Runs for M2023 and Continuity projects. Here a count other than one, including an empty
        /// array, reports MoreThanOneError rather than NotValidMessage.
        /// </summary>
        public void ValidateLite(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (extraction.ProjectProperties.MaksIdentityNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.MoreThanOneError(Name), extraction.Building.AddIDText());
                }
                else
                {
                    // Zero and negative values fail. So -1, which M2020 requires, is rejected
                    // here, while 42 passes.
                    if(extraction.ProjectProperties.MaksIdentityNumber[0] <= 0)
                    {
                        output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // The project type decides which rule runs; types other than these three produce no
            // output.
            if (extraction.MaksProjectType == ValidationMaksProjectType.M2020)
                Validate(extraction.BuildingExtraction, output);
            else if (extraction.MaksProjectType == ValidationMaksProjectType.M2023 || extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
                ValidateLite(extraction.BuildingExtraction, output);
        }
    }
}
