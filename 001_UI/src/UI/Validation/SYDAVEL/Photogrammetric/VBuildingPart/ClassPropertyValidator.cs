/*
 * Checks that each building part's Class value is exactly the expected string. A missing class, or
 * a class with no value, gets a not-found error. A different value gets an error that names the
 * expected and the actual value. A match writes success. The city-model overload applies this to
 * every part.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class ClassPropertyValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "Class";

        /// <summary>
        /// The expected class value is compared with != on strings, so the match is ordinal and
        /// case-sensitive.
        /// </summary>
        private string classValue = "FotogrametrikBinaPart";

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // A null Class and a null value are both reported as not found, and no comparison is
            // made.
            if (extraction.BuildingPart.Class == null || extraction.BuildingPart.Class.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else if (extraction.BuildingPart.Class.Value != classValue)
            {
                // The localized message is given the expected value first and the actual value
                // second.
                output.OutputError(
                     LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.BuildingPart.Class.Value),
                    GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else
            {
                output.OutputSuccess();
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }


    }
}
