/*
 * Checks a building's Maks integration state property, choosing the rule from the city model
 * extraction's project type. M2023 requires the single value 1001 and Continuity requires 1003.
 * Every other type, M2020 included, runs no check. The building overload, which requires -1, runs
 * only when called directly through IValidator<BuildingExtraction>. Each rule reports at most one
 * error, checking in turn presence, then count, then membership in
 * MaksConstructionIntegrationState.Values for the M2023 and Continuity rules, and finally the
 * required value.
 */
using UI.Localization;
using UI.List;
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
    public sealed class MaksIntegrationStatePropertyValidator : IValidator<CityModelExtraction>, IValidator<BuildingExtraction>
    {
        public string Name
        {
            get => "maksIntegrationState";
        }

        /// <summary>
        /// Requires a single value of -1. The city-model overload below does not call this method.
        /// </summary>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    if(extraction.ProjectProperties.MaksIntegrationState[0] != -1)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MaksNotMinusOne"), extraction.Building.AddIDText());
                    }
                }
            }
        }

        /// <summary>
        /// Used for M2023 projects. A value absent from MaksConstructionIntegrationState.Values
        /// gets NotValidMessage, while a listed value other than 1001 gets
        /// LK_BuildingMaksSuitability.
        /// </summary>
        public void ValidateM2023(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else if (!MaksConstructionIntegrationState.Values.Contains(extraction.ProjectProperties.MaksIntegrationState[0]))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    // Only listed codes reach this test, so the suitability message is reserved
                    // for valid codes that are not 1001. The required code is passed as the
                    // message argument.
                    if (extraction.ProjectProperties.MaksIntegrationState[0] != 1001)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingMaksSuitability",new string[] { "1001"}), extraction.Building.AddIDText());
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ValidateM2023 but the accepted value is 1003; used for Continuity projects.
        /// </summary>
        public void ValidateLite(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIntegrationState == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (extraction.ProjectProperties.MaksIntegrationState.Length != 1)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else if (!MaksConstructionIntegrationState.Values.Contains(extraction.ProjectProperties.MaksIntegrationState[0]))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    // For example, a listed code 1001 passes ValidateM2023 but reports here, with
                    // "1003" as the message argument.
                    if (extraction.ProjectProperties.MaksIntegrationState[0] != 1003)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingMaksSuitability", new string[] { "1003" }), extraction.Building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // M2020 and any other type fall through with no output, unlike
            // MaksIdentityNumberValidator, which does check M2020.
            if (extraction.MaksProjectType == ValidationMaksProjectType.M2023)
                ValidateM2023(extraction.BuildingExtraction, output);
            else if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
                ValidateLite(extraction.BuildingExtraction, output);
        }
    }
}
