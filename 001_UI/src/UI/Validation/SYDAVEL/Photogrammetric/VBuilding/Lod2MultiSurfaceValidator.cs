/*
 * Cross-checks a building's LoD2 geometry. Polygon ids listed as surface members of the building's
 * own Lod2MultiSurface must match, in both directions, the ids of the polygons held inside the
 * LoD2 MultiSurfaces of its boundary surfaces. Validate first gathers the boundary polygon ids,
 * then the member ids, reporting members whose reference did not resolve. It then reports every id
 * found on one side only. Each error names the building, and no success entry is written. The
 * CityModelExtraction overload forwards to the building overload.
 */
using Gml;
using System.Collections.Generic;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class Lod2MultiSurfaceValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod2MultiSurface";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A missing Lod2MultiSurface property or element gives one not-found error under the
            // validator's Name, and no comparison follows.
            if (extraction.Building.Lod2MultiSurface == null || extraction.Building.Lod2MultiSurface.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else if (extraction.Building.Lod2MultiSurface.Element == null)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2MultiSurface"), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                // From here on the input needs BoundedBys, the member list and an Id on every
                // resolved polygon.
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundaryElements = extraction.Building.BoundedBys.Elements;
                List<SingleInnerClassNodeProperty<AbstractSurface>> MultiSurface = extraction.Building.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                List<string> polygonsInBoundarysIds = new List<string>();
                for (int i = 0; i < boundaryElements.Count; i++)
                {
                    if (boundaryElements[i].Element == null)
                    {
                        continue;
                    }
                    // A boundary surface with no LoD2 MultiSurface gets the same not-found message
                    // and contributes no ids.
                    if (boundaryElements[i].Element.Lod2MultiSurface == null || boundaryElements[i].Element.Lod2MultiSurface.Element == null)
                    {
                        output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
                        continue;
                    }
                    List<SingleInnerClassNodeProperty<AbstractSurface>> polygonOnLod2Multisurface = boundaryElements[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < polygonOnLod2Multisurface.Count; j++)
                    {
                        // Unresolved polygon entries inside a boundary are left out silently, so
                        // they take part in no comparison.
                        if (polygonOnLod2Multisurface[j].Element != null)
                            polygonsInBoundarysIds.Add(polygonOnLod2Multisurface[j].Element.Id.Value);
                    }

                }
                List<string> polygonMembersIds = new List<string>();
                for (int i = 0; i < MultiSurface.Count; i++)
                {
                    // A null element means the member's reference found no target; since there is
                    // no id, the raw hRefId goes into the message.
                    if (MultiSurface[i].Element == null)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference", MultiSurface[i].hRefId), GeneralUtilities.AddIDText(extraction.Building));
                    }
                    else
                    {
                        polygonMembersIds.Add(MultiSurface[i].Element.Id.Value);
                    }


                }
                // Both directions use List.Contains, so each occurrence of a duplicated id is
                // checked separately. For example, boundary ids {A, B} and member ids {B, C} give
                // LK_NotFoundReference for C here and LK_ReferencedPolygonNotFoundInLod2Geometry
                // for A below.
                for (int i = 0; i < polygonMembersIds.Count; i++)
                {
                    if (!polygonsInBoundarysIds.Contains(polygonMembersIds[i]))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference", polygonMembersIds[i]), GeneralUtilities.AddIDText(extraction.Building));

                    }
                }
                for (int i = 0; i < polygonsInBoundarysIds.Count; i++)
                {
                    if (!polygonMembersIds.Contains(polygonsInBoundarysIds[i]))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ReferencedPolygonNotFoundInLod2Geometry", polygonsInBoundarysIds[i]), GeneralUtilities.AddIDText(extraction.Building));

                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
