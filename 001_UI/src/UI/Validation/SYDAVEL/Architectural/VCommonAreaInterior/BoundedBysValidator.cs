/*
 * Validates the geometry of every boundary surface of each common-area installation: each surface
 * member must lie inside the city model's envelope, have valid TM coordinates and pass the
 * decimal-digit check. The model-level overload first stores the model's boundedBy envelope in a
 * field, then runs the per-installation overload for each common-area interior extraction, so that
 * field is state the per-installation checks depend on. Unlike the sibling boundedBy validators,
 * this one reports a missing boundedBy list and empty entries as errors.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class BoundedBysValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Envelope of the whole city model, assigned by the CityModelExtraction overload before
        /// any installation is checked. The per-installation overload uses whatever value was last
        /// assigned.
        /// </summary>
        private Gml.Envelope envelope;

        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.CommonAreaInstallation.BoundedBys == null || extraction.CommonAreaInstallation.BoundedBys.Elements == null)
            {
                // With no boundedBy list at all, one not-found error keyed by Name ("boundedBy")
                // is raised and nothing else is checked.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
            else
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.CommonAreaInstallation.BoundedBys.Elements;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i] == null || boundedBys[i].Element == null)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement"), extraction.CommonAreaInstallation.AddIDText());
                        continue;
                    }
                    // Surfaces without an lod4 MultiSurface pass without error, because only
                    // surface members are subject to the geometry checks.
                    if (boundedBys[i].Element.Lod4MultiSurface != null && boundedBys[i].Element.Lod4MultiSurface.Element != null)
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMember = boundedBys[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMember.Count; j++)
                        {
                            // The three checks are independent, so one member can raise up to
                            // three errors. The envelope and TM errors name the member's ID, but
                            // the decimal-digit error does not.
                            if (!surfaceMember[j].Element.IsSurfaceInEnvelope(envelope))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMember[j].Element.Id.Value), extraction.CommonAreaInstallation.AddIDText());
                            }
                            if (!surfaceMember[j].Element.HasSurfaceValidTMCoordinates())
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", surfaceMember[j].Element.Id.Value), extraction.CommonAreaInstallation.AddIDText());
                            }
                            if (!surfaceMember[j].Element.DoesAllPointsOfSurfaceHaveNDecimalDigits())
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), extraction.CommonAreaInstallation.AddIDText());
                            }
                        }
                    }
                }
            }
        }

        public string Name => "boundedBy";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // This must come before the loop, because each per-installation call compares surfaces
            // against this envelope.
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
