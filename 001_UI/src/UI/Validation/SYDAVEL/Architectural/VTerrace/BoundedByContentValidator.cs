using Gml;
using System;                       // part of BCL
using System.Collections.Generic;   // part of BCL
using UI.Localization;
using UI.Validation.Core;           // IValidator
using UI.Validation.Core.Output;    // IValidationOutput
using UI.Validation.SYDAVEL.Architectural.Extracting;   // CityModelExtraction
using UI.Validation.Utility;        // GeneralUtilities...

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates bounded by content of the terrace extraction.
    /// </summary>
    public sealed class BoundedByContentValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "boundedByContent";

        /// <summary>
        /// Validates the bounded by content of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Only wall and floor surfaces are counted. A surface of any other type reports one
            // error per element and adds to neither count.
            int wallSurfaceCount = 0;
            int floorSurfaceCount = 0;
            // Checking the applicability of the bounded by content
            if (extraction.Terrace.BoundedBys != null && extraction.Terrace.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedByElements.Count; i++)
                {
                    // Null entries and entries without an element are skipped silently and count
                    // as neither type.
                    if (boundedByElements[i] == null || boundedByElements[i].Element == null)
                        continue;
                    else if (boundedByElements[i].Element is WallSurface)
                        wallSurfaceCount++;
                    else if (boundedByElements[i].Element is FloorSurface)
                        floorSurfaceCount++;
                    else
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType",
                        boundedByElements[i].Element.GmlLocalName, "WallSurface and FloorSurface"), GeneralUtilities.AddIDText(extraction.Terrace));
                }
                // These totals are checked only when the bounded-by list exists. A terrace with no
                // list gets no missing-wall error.
                if (wallSurfaceCount == 0)
                    output.OutputError(GeneralErrors.NotFoundMessage("WallSurface"), GeneralUtilities.AddIDText(extraction.Terrace));
                // Exactly one floor is required. Zero and two both fail, and the message carries
                // the actual count, e.g. "2".
                if (floorSurfaceCount != 1)
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FloorCountCheck", floorSurfaceCount.ToString()), GeneralUtilities.AddIDText(extraction.Terrace));
            }
        }

        /// <summary>
        /// Validates the bounded by content of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Runs the terrace check once per terrace. Every error is tagged with that terrace's
            // ID text.
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
