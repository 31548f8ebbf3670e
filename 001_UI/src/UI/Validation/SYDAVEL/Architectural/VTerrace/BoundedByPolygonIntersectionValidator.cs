using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates polygon intersections in bounded by elements of the terrace extraction.
    /// </summary>
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "boundedByPolygonIntersection";

        /// <summary>
        /// Validates the polygon intersections in bounded by elements of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Checking the applicability of the bounded by polygon intersection
            if (extraction.Terrace.BoundedBys != null && extraction.Terrace.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedByElements.Count; i++)
                {
                    if (boundedByElements[i] == null || boundedByElements[i].Element == null)
                        continue;
                    // Roof surfaces are exempt from the intersection check, even though the
                    // content validator reports a roof surface as an invalid type.
                    if (boundedByElements[i].Element is RoofSurface)
                        continue;
                    // Only one element is passed in, so polygons are compared within a single
                    // surface and never against polygons of another bounded-by element.
                    UI.Validation.Utility.GeneralUtilities.CheckIntersectionPolygons(boundedByElements[i].Element, output);
                }
            }
        }

        /// <summary>
        /// Validates the polygon intersections in bounded by elements of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // One pass per terrace. No check crosses terrace boundaries.
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
