/*
 * Checks that the surface members of a common-area room's boundaries have valid TM coordinates,
 * and stops at the first failing member, so each room yields at most one error. Boundaries that
 * are null or have no multi-surface are skipped without an error, and so is a room with no
 * boundaries; other validators report those cases. The city-model overload skips the whole check
 * when SkipGeographicControls is set.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.VCommonArea;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class GeographicalLocationValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geographicalLocation";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            if(extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null && extraction.Room.BoundedBys.Elements.Count > 0)
            {
                var boundedBys = extraction.Room.BoundedBys.Elements;

                // Overwritten by each member's result rather than accumulated; a false value
                // drives the breaks out of both loops.
                bool allBoundedBysIsValid = true;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i] == null || boundedBys[i].Element == null)
                    {
                        continue;
                    }

                    if (boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                    {
                        continue;
                    }
                    else
                    {
                        var surfaceMembers = boundedBys[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            // Every member is tested whatever its geometry type, unlike the
                            // polygon filter used in other validators.
                            allBoundedBysIsValid = surfaceMembers[j].Element.HasSurfaceValidTMCoordinates();

                            if (!allBoundedBysIsValid)
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", surfaceMembers[j].Element.Id.Value), extraction.Room.AddIDText());
                                break;
                            }
                        }

                        // Carries the inner break outward, so no further boundaries are examined
                        // after the first failure.
                        if (!allBoundedBysIsValid)
                        {
                            break;
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            // When this flag is set, no common-area room gets a geographic check.
            if (!extraction.ArchUIInformations.SkipGeographicControls)
            {
                for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
                {
                    Validate(extraction.CommonAreaExtractions[i], output);
                }
            }
        }
    }
}
