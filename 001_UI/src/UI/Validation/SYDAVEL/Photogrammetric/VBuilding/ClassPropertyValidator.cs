/*
 * Checks that a building's class value is present and exactly equals the one accepted code,
 * reporting a missing value and a wrong value with separate messages; the model-level overload
 * only forwards the building extraction.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class ClassPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "class";

        /// <summary>
        /// The only accepted value; the comparison below is an ordinal, case-sensitive string
        /// inequality.
        /// </summary>
        private string classValue = "FotogrametrikBina";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.Class == null || extraction.Building.Class.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else if (extraction.Building.Class.Value != classValue)
            {
                // The message carries both the expected value and the value found.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.Building.Class.Value), GeneralUtilities.AddIDText(extraction.Building));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
