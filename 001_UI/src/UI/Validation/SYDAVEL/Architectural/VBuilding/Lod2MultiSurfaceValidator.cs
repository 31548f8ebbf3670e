/*
 * Checks that every surface member of a building's own LoD2 multi-surface also appears, by ID,
 * among the surface members of its boundary surfaces. It first gathers the IDs from every boundary
 * surface and then tests each member of the building's multi-surface against that list. It reports
 * the first member that is missing and then stops.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class Lod2MultiSurfaceValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod2MultiSurface";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;
            if (building.Lod2MultiSurface == null || building.Lod2MultiSurface.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), building.AddIDText());
                return;
            }

            if (building.Lod2MultiSurface.Element == null)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2MultiSurface"), building.AddIDText());
                return;
            }

            // The boundary-surface IDs are collected first so that each member of the building's
            // multi-surface can be looked up in them.
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> allBoundedBy = building.BoundedBys.Elements;
            List<SingleInnerClassNodeProperty<AbstractSurface>> includedMembers = building.Lod2MultiSurface.Element.SurfaceMembers.Elements;

            List<string> allBoundedBySurfaceIDs = new List<string>();
            for (int i = 0; i < allBoundedBy.Count; i++)
            {
                // A boundary surface without an inner element or without a multi-surface element
                // contributes no IDs.
                List<SingleInnerClassNodeProperty<AbstractSurface>> insideSurfaceMembers = allBoundedBy[i].Element?.Lod2MultiSurface.Element?.SurfaceMembers.Elements;
                if (insideSurfaceMembers == null)
                {
                    continue;
                }
                for (int j = 0; j < insideSurfaceMembers.Count; j++)
                {
                    if (insideSurfaceMembers[j].Element == null)
                    {
                        continue;
                    }
                    allBoundedBySurfaceIDs.Add(insideSurfaceMembers[j].Element.Id.Value);
                }
            }

            // Example: if boundedBy holds IDs {a, b} and the building multi-surface lists a, c, d,
            // only c is reported, because the loop breaks after the first miss.
            for (int i = 0; i < includedMembers.Count; i++)
            {
                // A member with no resolved element counts as missing, and its hRefId is used in
                // the message because it has no ID of its own.
                if (includedMembers[i].Element == null || !allBoundedBySurfaceIDs.Contains(includedMembers[i].Element.Id.Value))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", includedMembers[i].hRefId), building.AddIDText());
                    break;
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
