/*
 * Checks the LOD4 boundary geometry of each independent section part's room. For every boundedBy
 * entry it reports a missing inner element, a missing Lod4MultiSurface, a multi-surface that
 * carries an srsName, and any surface member that is not a Polygon. Each polygon is then checked
 * against the city model's envelope and put through the decimal-digit check. The envelope is
 * shared state: the CityModelExtraction overload stores the model's envelope in a field before
 * looping over the parts. Calling the per-part overload on its own therefore uses whatever
 * envelope the last model call left, or null before any such call.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;
namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    /// <summary>
    /// Validates 3D Geometry
    ///     CityModel
    ///         Envelope
    ///             verticalCS
    ///             lowerCorner
    ///             upperCorner
    ///     Room
    ///         BoundedBy
    ///             FloorSurface
    ///                 srsName
    ///                     Lod4MultiSurface
    ///                         Polygon
    /// </summary>
    public sealed class BoundedBysValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set only by the CityModelExtraction overload and read by the per-part envelope check.
        /// </summary>
        Envelope envelope;
        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "boundedBy";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // Without a BoundedBys list the room has nothing to check, so one not-found error ends
            // validation of this part.
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name),
                    extraction.Room.AddIDText());
                return;
            }

            var boundedBy = extraction.Room.BoundedBys.Elements;

            for (var boundedByIndex = 0; boundedByIndex < boundedBy.Count; boundedByIndex++)
            {
                // A broken entry is reported and skipped, so the remaining boundary surfaces are
                // still checked.
                if (boundedBy[boundedByIndex] == null || boundedBy[boundedByIndex].Element == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement"), extraction.Room.AddIDText());
                    continue;
                }

                if (boundedBy[boundedByIndex].Element.Lod4MultiSurface == null
                    || boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element == null)
                {
                    // The message names the GML element of the boundary surface that lacks
                    // geometry.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod4MSNotFoundInBoundarySurface",
                            boundedBy[boundedByIndex].Element.GmlLocalName),
                        extraction.Room.AddIDText());
                    continue;
                }

                // An srsName with a value on the multi-surface is an error, but the surfaces below
                // it are still examined.
                if (boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element.SrsName != null
                    && boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element.SrsName.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"),
                        extraction.Room.AddIDText());
                }

                if (boundedBy[boundedByIndex].Element.Lod4MultiSurface != null &&
                    boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element != null)
                {
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceList = boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                    for (int surfaceIndex = 0; surfaceIndex < surfaceList.Count; surfaceIndex++)
                    {
                        // Non-polygon members get an error and skip the envelope and digit checks
                        // that follow. A null member also lands here, and the null-conditional
                        // read passes its id as null.
                        if (!(surfaceList[surfaceIndex].Element is Polygon))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface",
                            surfaceList[surfaceIndex].Element?.Id.Value),
                            extraction.Room.AddIDText());
                            continue;
                        }

                        // The envelope and decimal checks are independent, so one polygon can
                        // produce both errors.
                        if (!surfaceList[surfaceIndex].Element.IsSurfaceInEnvelope(envelope))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation",
                            ((Polygon)surfaceList[surfaceIndex].Element).Id.Value),
                            extraction.Room.AddIDText());
                        }

                        if (!surfaceList[surfaceIndex].Element.DoesAllPointsOfSurfaceHaveNDecimalDigits())
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"),
                            extraction.Room.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Must run before the loop, because this is what gives the per-part overload its
            // envelope.
            envelope = extraction.Model.BoundedBy.Element;
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
