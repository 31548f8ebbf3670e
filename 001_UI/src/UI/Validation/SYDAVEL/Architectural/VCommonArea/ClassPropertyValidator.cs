/*
 * Reports a common-area room whose class is missing, or whose value is not exactly the expected
 * class string; the city-model overload applies this to every common-area room.
 */
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class ClassPropertyValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Compared with != on strings, so the match is ordinal and case-sensitive.
        /// </summary>
        private string classValue = "OrtakAlan";
        public string Name => "class";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.Room.Class == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
            }
            else
            if (extraction.Room.Class.Value != classValue)
            {
                // The message carries both the expected value and the actual value.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.Room.Class.Value), extraction.Room.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
