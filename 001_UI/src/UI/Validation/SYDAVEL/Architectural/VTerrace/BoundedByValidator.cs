using Gml;
using System;                                                        // part of BCL
using System.Collections.Generic;                                    // part of BCL
using UI.Localization;                                               // LocalizationManager
using UI.Validation.Core;                                            // IValidator
using UI.Validation.Core.Output;                                     // IValidationOutput
using UI.Validation.SYDAVEL.Architectural.Extracting;                   // CityModelExtraction, TerraceExtraction
using UI.Validation.Utility;                                         // GeneralUtilities

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    /// <summary>
    /// Provides the validator that validates the bounded by element of the terrace extraction.
    /// </summary>
    public sealed class BoundedBysValidator : IValidator<TerraceExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Stores the envelope of the city model.
        /// </summary>
        private Envelope envelope;

        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public string Name => "boundedBy";

        /// <summary>
        /// Validates the bounded by element of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            // Checking the applicability of the bounded by element
            if (extraction.Terrace.BoundedBys == null || extraction.Terrace.BoundedBys.Elements.Count == 0)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Terrace));
            else
            {
                // Each entry must wrap a boundary surface that holds an LOD2 multi-surface. Any
                // other case gets one error, and the loop goes on to the next entry.
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByElements = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedByElements.Count; i++)
                {
                    // A null entry and an entry with no inner element give the same error.
                    if (boundedByElements[i] == null || boundedByElements[i].Element == null)
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement"), GeneralUtilities.AddIDText(extraction.Terrace));
                    else if (boundedByElements[i].Element.Lod2MultiSurface != null && boundedByElements[i].Element.Lod2MultiSurface.Element != null)
                    {
                        // Controling whether srs name is defined in multisurface element
                        if (boundedByElements[i].Element.Lod2MultiSurface.Element.SrsName != null && boundedByElements[i].Element.Lod2MultiSurface.Element.SrsName.HasValue)
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), GeneralUtilities.AddIDText(extraction.Terrace));
                        // Both a polygon check and a coordinate check run for every member of this
                        // boundary surface's multi-surface.
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = boundedByElements[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaces.Count; j++)
                        {
                            // Confirming if the geometry is not a polygon
                            if (!(surfaces[j].Element is Polygon))
                            {
                                // A null member element reaches the message as a null id through
                                // the null-conditional, rather than throwing.
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface",
                                    surfaces[j].Element?.Id.Value), GeneralUtilities.AddIDText(extraction.Terrace));
                                // Non-polygon members skip the envelope and decimal-digit checks,
                                // so each one gives only this error.
                                continue;
                            }
                            // Controls whether the polygons are in the envelope
                            if (!GeneralUtilities.IsSurfaceInEnvelope(surfaces[j].Element, envelope))
                            {
                                // The envelope comes from the city-model overload. If this
                                // overload is called on its own first, the field is still null.
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation",
                                    surfaces[j].Element.Id.Value), GeneralUtilities.AddIDText(extraction.Terrace));
                            }
                            // Control whether there are more decimal numbers than four
                            if (!GeneralUtilities.DoesAllPointsOfSurfaceHaveNDecimalDigits(surfaces[j].Element))
                            {
                                // This check is independent of the envelope check, so one polygon
                                // can produce both errors.
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), GeneralUtilities.AddIDText(extraction.Terrace));
                            }
                        }
                    }
                    else
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod2MSNotFoundInBoundarySurface", boundedByElements[i].Element.GmlLocalName), GeneralUtilities.AddIDText(extraction.Terrace));
                }
            }
        }

        /// <summary>
        /// Validates the bounded by element of the terrace extraction.
        /// </summary>
        /// <param name="extraction">The extracted architectural model.</param>
        /// <param name="output">Where the validation results will be written.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // This must be set before the loop, because every per-terrace check reads this field.
            // An instance holds only one model's envelope at a time.
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
