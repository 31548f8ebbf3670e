using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using Gml;
using UI.Localization;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates the name property of all bounded by elements in terrace extraction.
    /// </summary>
    public sealed class BoundedBysNamesValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "boundedByNames";

        /// <summary>
        /// Validates the name property of all bounded by elements in terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Checking the applicability of the bounded by name
            if (extraction.Terrace.BoundedBys != null && extraction.Terrace.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedByElements.Count; i++)
                {
                    // Because null entries are skipped, a list holding only nulls produces no
                    // output at all.
                    if (boundedByElements[i] == null || boundedByElements[i].Element == null)
                        continue;
                    // Names are checked surface by surface. The number and types of surfaces are
                    // checked by the content validator, not here.
                    GeneralSurfaceControls.ControlSurfaceName(boundedByElements[i].Element, output, GeneralUtilities.AddIDText(extraction.Terrace));
                }
            }
        }

        /// <summary>
        /// Validates the name property of all bounded by elements in terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Each terrace is checked on its own, and all results share one output.
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
