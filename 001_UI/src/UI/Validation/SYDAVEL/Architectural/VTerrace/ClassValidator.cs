using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates the "class" in property of the extraction.
    /// </summary>
    public sealed class ClassPropertyValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Stores value of the class.
        /// </summary>
        private string classValue = "Teras";

        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "class";

        /// <summary>
        /// Validates the "class" property of the extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Checks whether there is class property
            if (extraction.Terrace.Class.Value == null)
            {
                // A missing class value only reports not-found, and no mismatch error is added.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
            }
            else
            {
                // Checks whether the class value is true
                if (extraction.Terrace.Class.Value != classValue)
                {
                    // String != is ordinal and case-sensitive, so different casing or a trailing
                    // space fails. The message gives the expected value first, then the found one.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.Terrace.Class.Value), GeneralUtilities.AddIDText(extraction.Terrace));
                }
            }
        }

        /// <summary>
        /// Validates the "class" property of the extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Each terrace is checked on its own against the same fixed class value.
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
