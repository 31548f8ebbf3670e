/*
 * Checks that a building has a single building type value, that the value equals a required code
 * and appears in the code list, and then checks the suffix of its construction ID. A missing or
 * multi-valued type stops the check early, so the construction ID part runs only when exactly one
 * type is present. All errors here are reported under the "buildingType" name. The city-model
 * overload delegates here.
 */
using System;
using System.Linq;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.List;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class BuildingTypePropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "buildingType";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BuildingType == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            // Any count other than one, including an empty array, is reported as a duplicate
            // value.
            if (extraction.ProjectProperties.BuildingType.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            var constructionType = extraction.ProjectProperties.BuildingType[0];
            // This check and the code-list check are independent, so a value absent from the list
            // gets both errors.
            if (constructionType != 1001)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ArchBuildingTypeError"), GeneralUtilities.AddIDText(extraction.Building));
            }
            if (!BuildingType.Values.Contains(constructionType))
            {
                output.OutputError(GeneralErrors.NotInCodeListMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            // Only the first ID is examined, and an ID without a hyphen skips these checks
            // entirely.
            if (extraction.ProjectProperties.ConstructionID != null && extraction.ProjectProperties.ConstructionID[0].Contains("-"))
            {
                var split = extraction.ProjectProperties.ConstructionID[0].Split('-');
                if (split.Length == 2 && split[1].Length > 0)
                {
                    var realPart = split[1];
                    // Example: "1234-A" passes, while "1234- A" and "1234-1A" each give one
                    // not-valid error.
                    if (char.IsWhiteSpace(realPart[0]))
                    {
                        output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                    }
                    if (char.IsNumber(realPart[0]))
                    {
                        output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        { this.Validate(extraction.BuildingExtraction, output); }
    }
}
