/*
 * Checks a balcony's LoD2 geometry in three ways. It has to be a MultiSurface without its own
 * srsName. Each of its surface members has to lie inside the city model's envelope. Each member's
 * id has to appear among the surfaces of the balcony's boundary surfaces. The city-model overload
 * stores the model's boundedBy envelope in a field and then runs the per-balcony overload for each
 * balcony, so the per-balcony check relies on that field having been set first.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class Lod2GeometryValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "lod2Geometry";
            }
        }

        /// <summary>
        /// Envelope of the whole city model, shared by every balcony of one run and assigned only
        /// in the city-model overload.
        /// </summary>
        private Envelope envelope;

        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            if (extraction.Balcony.Lod2Geometry is null ||
                extraction.Balcony.Lod2Geometry.Element is null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Balcony.AddIDText());
                return;
            }

            // Any element other than a MultiSurface is reported and ends the check, which is why
            // the later cast to MultiSurface is reached only for a MultiSurface.
            if (extraction.Balcony.Lod2Geometry.Element is MultiSurface multiSurface)
            {
                // An srsName is reported but does not stop the envelope and boundary checks.
                if (multiSurface.SrsName != null && multiSurface.SrsName.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Balcony.AddIDText());
                }

                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;

                for (int i = 0; i < surfaceMembers.Count; i++)
                {
                    if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[i].Element, envelope))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[i].Element.Id.Value), extraction.Balcony.AddIDText());
                    }
                }
            }
            else
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2Geometry"), extraction.Balcony.AddIDText());
                return;
            }

            // With no boundary surfaces there is nothing to match against, so the id check is
            // skipped without an error.
            if (extraction.Balcony.BoundedBys == null || extraction.Balcony.BoundedBys.Elements == null || extraction.Balcony.BoundedBys.Elements.Count == 0)
            {
                return;
            }

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBysElements = extraction.Balcony.BoundedBys.Elements;
            List<SingleInnerClassNodeProperty<AbstractSurface>> lod2GeometryElements = ((MultiSurface)extraction.Balcony.Lod2Geometry.Element).SurfaceMembers.Elements;

            // Holds every surface id found in the lod2MultiSurface of each boundary surface; a
            // boundary surface with a null link anywhere in that chain contributes nothing.
            List<string> surfaceIds = new List<string>();

            for (int i = 0; i < boundedBysElements.Count; i++)
            {
                if (boundedBysElements[i] == null || boundedBysElements[i].Element == null ||
                    boundedBysElements[i].Element.Lod2MultiSurface == null || boundedBysElements[i].Element.Lod2MultiSurface.Element == null)
                {
                    continue;
                }

                List<SingleInnerClassNodeProperty<AbstractSurface>> abstractSurfaces = boundedBysElements[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                for (int j = 0; j < abstractSurfaces.Count; j++)
                {
                    surfaceIds.Add(abstractSurfaces[j].Element.Id.Value);
                }
            }

            // Example: boundary ids {s1, s2} and LoD2 members s1, s3 give one error for s3. The
            // loop stops at the first missing member, so at most one such error is reported per
            // balcony, and none is checked when no id was collected.
            if (surfaceIds.Count > 0)
            {
                for (int i = 0; i < lod2GeometryElements.Count; i++)
                {
                    if (!surfaceIds.Contains(lod2GeometryElements[i].Element.Id.Value))
                    {
                        // The message shows the member's hRefId, while the lookup above uses its
                        // Element.Id.Value.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", lod2GeometryElements[i].hRefId), extraction.Balcony.AddIDText());
                        break;
                    }
                }
            }

        }


        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Has to be assigned before the per-balcony calls below, which test each surface
            // against it.
            envelope = extraction.Model.BoundedBy.Element;

            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                Validate(extraction.BalconyExtractions[i], output);
            }
        }
    }
}
