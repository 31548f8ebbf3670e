using Gml;
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates the calculated area property of the terrace extraction.
    /// </summary>
    public sealed partial class CalculatedAreaPropertyValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "calculatedArea";

        /// <summary>
        /// Validates the calculated area property of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Checks whether there exists a calculated area property in the extraction
            if (extraction.ProjectProperties.CalculatedArea == null)
            {
                // A missing property ends the area checks for this terrace.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
            }
            else
            {
                // Only the first value is ever used for comparison.
                double calcArea = extraction.ProjectProperties.CalculatedArea[0];
                // Checks whether there exists a duplicate calculated area property in the extraction
                if (extraction.ProjectProperties.CalculatedArea.Length > 1)
                {
                    // With more than one value, only the duplicate error is reported, and the sign
                    // and geometry checks are skipped.
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
                }
                // Checks whether the calculated area is a positive number
                else if (calcArea <= 0 || Double.IsNaN(calcArea))
                {
                    // NaN needs its own test because NaN <= 0 is false, so a NaN would otherwise
                    // reach the geometry comparison. Positive infinity is not rejected here.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CalculatedAreaError"), GeneralUtilities.AddIDText(extraction.Terrace));
                }
                else
                {
                    // This value is filled by CompareWithGeometry and is used only in the message
                    // when the comparison fails.
                    double areaFromGeometry = 0.0;
                    // Checks whether the calculated area and the geometry based area are equal
                    if (!CompareWithGeometry(extraction.Terrace, calcArea, out areaFromGeometry))
                    {
                        // Both areas are formatted with the current culture, so the decimal
                        // separator in the message follows the user's locale.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CalculatedAndGivenNotEqual", calcArea.ToString(), areaFromGeometry.ToString()), GeneralUtilities.AddIDText(extraction.Terrace));
                    }
                }
            }
        }

        /// <summary>
        /// Validates the calculated area property of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Each terrace gets its own area check and its own error entries.
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
