/*
 * Checks each room's own LOD4 multi-surface against the surfaces of its boundary surfaces. The
 * room must have a multi-surface, and that multi-surface must not declare an srsName. Every
 * surface member of the room must match, by gml id, some surface member found in its boundedBy
 * surfaces' LOD4 multi-surfaces. The city-model overload applies this to every independent section
 * part in order.
 */
using System;
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class Lod4MultiSurfaceValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod4MultiSurface";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // Without a multi-surface nothing else can be compared, so the method returns after
            // the not-found error.
            if (extraction.Room.Lod4MultiSurface == null || extraction.Room.Lod4MultiSurface.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            if (extraction.Room.Lod4MultiSurface.Element == null)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod4MultiSurface"), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            // An srsName on the multi-surface is reported, but checking continues to the id
            // cross-check.
            if (extraction.Room.Lod4MultiSurface.Element.SrsName != null && extraction.Room.Lod4MultiSurface.Element.SrsName.HasValue)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), GeneralUtilities.AddIDText(extraction.Room));
            }

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedByList = extraction.Room.BoundedBys.Elements;
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMemberList = extraction.Room.Lod4MultiSurface.Element.SurfaceMembers.Elements;

            // Collects the ids of every surface member under every boundary surface. Duplicates
            // are kept, since only membership is tested.
            List<string> values = new List<string>();
            for (int i = 0; i < boundedByList.Count; i++)
            {
                // Boundaries without a usable LOD4 multi-surface add no ids and are not reported.
                if (boundedByList[i] == null || boundedByList[i].Element == null || boundedByList[i].Element.Lod4MultiSurface == null || boundedByList[i].Element.Lod4MultiSurface.Element == null)
                    continue;
                List<SingleInnerClassNodeProperty<AbstractSurface>> tulleSurfaceMembers = boundedByList[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                for (int j = 0; j < tulleSurfaceMembers.Count; j++)
                {
                    values.Add(tulleSurfaceMembers[j].Element.Id.Value);
                }
            }

            // When no boundary ids were collected, the cross-check is skipped entirely and no
            // error is written.
            if (values.Count > 0)
            {
                for (int j = 0; j < surfaceMemberList.Count; j++)
                {
                    // A member whose Element is null also counts as a mismatch. For example, with
                    // room members A, B and C and boundary ids A and C, an error is written for B
                    // and C is not examined.
                    if (surfaceMemberList[j].Element == null || !values.Contains(surfaceMemberList[j].Element.Id.Value))
                    {
                        // The message uses the member's hRefId rather than its Element id, so it
                        // can still be built when Element is null. The break limits output to the
                        // first mismatch per room.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", surfaceMemberList[j].hRefId), GeneralUtilities.AddIDText(extraction.Room));
                        break;
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
