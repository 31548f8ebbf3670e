/*
 * Checks the geometry of every surface bounding a room installation against the city model's
 * envelope, the TM coordinate check and the decimal-digit check. Unlike the other boundedBy
 * validators, it reports a missing boundedBy list and empty boundedBy entries as errors. The
 * envelope is read from the model in the CityModelExtraction overload and stored in a field, which
 * the per-installation overload then uses.
 */
using Gml;

using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class BoundedBysValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedBy";
        /// <summary>
        /// Set only by the CityModelExtraction overload, so a direct call to the per-installation
        /// overload tests against whatever envelope the last city-model call stored, or the default
        /// value if there was none.
        /// </summary>
        Envelope envelope;
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            if(extraction.RoomInstallation.BoundedBys == null || extraction.RoomInstallation.BoundedBys.Elements == null)
            {
                // Returning here means no geometry checks run for an installation without
                // boundedBy data.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
                return;
            }
            var elements = extraction.RoomInstallation.BoundedBys.Elements;
            for (int i = 0; i < elements.Count; i++)
            {
                // Unlike the other boundedBy validators, an empty entry here is an error, not a
                // silent skip.
                if (elements[i] == null || elements[i].Element == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement"), extraction.RoomInstallation.AddIDText());
                    continue;
                }
                // A surface without an LOD4 multi-surface is skipped without an error.
                if(elements[i].Element.Lod4MultiSurface != null && elements[i].Element.Lod4MultiSurface.Element != null)
                {
                    var surfaceMembers = elements[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                    for (int j = 0; j < surfaceMembers.Count; j++)
                    {
                        // The three checks are independent, so a single surface member can raise
                        // up to three errors. The first two name the member's ID, while the
                        // decimal-digit error names only the installation.
                        if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[j].Element, envelope))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[j].Element.Id.Value), extraction.RoomInstallation.AddIDText());
                        }
                        if (!GeneralUtilities.HasSurfaceValidTMCoordinates(surfaceMembers[j].Element))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", surfaceMembers[j].Element.Id.Value), extraction.RoomInstallation.AddIDText());
                        }
                        // The reported key is LK_MoreThan4DecimalDigits, whatever limit the
                        // utility applies.
                        if (!GeneralUtilities.DoesAllPointsOfSurfaceHaveNDecimalDigits(surfaceMembers[j].Element))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), extraction.RoomInstallation.AddIDText());
                        }
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }
    }
}
