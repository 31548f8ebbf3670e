/*
 * Checks the room's own LOD4 multi-surface: it must exist and have no srsName value, and each of
 * its surface members must be listed among the ids of the members of the room's boundary surfaces.
 * The ids are gathered first from every boundary that has a multi-surface, and then the room's
 * members are checked against them. Only the first member that is missing is reported. The
 * city-model overload repeats this for each common-area room.
 */
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Gml;
using System.Collections.Generic;
using UI.Localization;
using System.Linq;
using System;
using UI.List;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class Lod4MultiSurface : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod4MultiSurface";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.Room.Lod4MultiSurface == null || extraction.Room.Lod4MultiSurface.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
            }
            else
            if (extraction.Room.Lod4MultiSurface.Element == null)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod4MultiSurface"), extraction.Room.AddIDText());
            }
            else
            {
                if (extraction.Room.Lod4MultiSurface.Element.SrsName != null && extraction.Room.Lod4MultiSurface.Element.SrsName.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Room.AddIDText());
                }

                var boundedBys = extraction.Room.BoundedBys.Elements;
                var surfaceMembers = extraction.Room.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                // Holds the ids of all boundary surface members, gathered across all boundaries;
                // duplicates are allowed because it is only used for membership tests.
                List<string> boundedByGmlIDList = new List<string>();

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i] == null || boundedBys[i].Element == null || boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                        continue;

                    var boundedBySurfaceMembers = boundedBys[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                    for (int j = 0; j < boundedBySurfaceMembers.Count; j++)
                    {
                        boundedByGmlIDList.Add(boundedBySurfaceMembers[j].Element.Id.Value);
                    }
                }

                // With no boundary ids gathered, the membership check is skipped entirely rather
                // than failing every member.
                if (boundedByGmlIDList.Count > 0)
                {
                    for (int i = 0; i < surfaceMembers.Count; i++)
                    {
                        // A null member counts as missing. For example, room members a, b and c
                        // checked against boundary ids a and b report c.
                        if (surfaceMembers[i].Element == null || !boundedByGmlIDList.Contains(surfaceMembers[i].Element.Id.Value))
                        {
                            // The message names the member's hRefId rather than its element id.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", surfaceMembers[i].hRefId), extraction.Room.AddIDText());
                            // Stops after the first missing member, so a room yields at most one
                            // such error.
                            break;
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
