/*
 * Checks that the surfaces bounding each room carry valid TM coordinates, and reports at most one
 * error per room. The city-model overload does nothing when
 * ArchUIInformations.SkipGeographicControls is set. Otherwise it runs the per-part overload on
 * each independent section part in list order. That overload walks the room's boundedBy surfaces,
 * then each one's Lod4MultiSurface members, and hands every member to
 * GeneralUtilities.HasSurfaceValidTMCoordinates.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class GeographicalLocationValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geographicalLocation";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // A room with no boundary surfaces is not checked at all and produces no error.
            if (extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null && extraction.Room.BoundedBys.Elements.Count > 0)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByList = extraction.Room.BoundedBys.Elements;
                // Holds the result of the most recently checked surface, so the outer loop can
                // stop as soon as the inner loop finds a failure.
                bool isCorrect = true;
                for (int i = 0; i < boundedByList.Count; i++)
                {
                    // Null entries, and boundaries without a Lod4 multi-surface, are skipped
                    // silently rather than reported.
                    if (boundedByList[i] == null || boundedByList[i].Element == null)
                        continue;
                    if (boundedByList[i].Element.Lod4MultiSurface == null || boundedByList[i].Element.Lod4MultiSurface.Element == null)
                        continue;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMemberList = boundedByList[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < surfaceMemberList.Count; j++)
                    {
                        isCorrect = GeneralUtilities.HasSurfaceValidTMCoordinates(surfaceMemberList[j].Element);
                        if (!isCorrect)
                        {
                            // The message names the failing surface's id. Breaking out of both
                            // loops means only the first failure is reported. For example, with
                            // three boundaries where the second boundary's first surface fails,
                            // one error is written and the third boundary is never checked.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", surfaceMemberList[j].Element.Id.Value), GeneralUtilities.AddIDText(extraction.Room));
                            break;
                        }
                    }
                    if (!isCorrect)
                        break;
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (!extraction.ArchUIInformations.SkipGeographicControls)
            {
                for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionPartExtractions[i], output);
                }
            }
        }
    }
}
