/*
 * Checks a room installation's LOD4 geometry and cross-checks it with the surfaces in its
 * boundedBy list. The geometry must be a MultiSurface with at least one surface member. It must
 * carry no ID and no srsName. Its members' hrefs must match the IDs of the boundedBy surfaces in
 * both directions. CollectBoundedByRefIDs gathers those IDs from the boundedBy multi-surfaces, and
 * the two lists are compared by set membership. The CityModelExtraction overload runs this check
 * for each interior extraction.
 */
using System.Collections.Generic;

using Gml;

using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.Architectural.VStorey;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class Lod4GeometryValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod4Geometry";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.RoomInstallation.Lod4Geometry != null && extraction.RoomInstallation.Lod4Geometry.Element != null)
            {
                // Any geometry type other than MultiSurface gets
                // LK_MultiSurfaceNotFoundInGeometry, and no further checks run.
                if (extraction.RoomInstallation.Lod4Geometry.Element is MultiSurface)
                {
                    MultiSurface multiSurface = (MultiSurface)extraction.RoomInstallation.Lod4Geometry.Element;

                    // An empty or absent member list is reported as
                    // LK_SurfaceMemberNotFoundInMultiSurface, and the reference comparison is
                    // skipped.
                    if (multiSurface.SurfaceMembers != null
                        && multiSurface.SurfaceMembers.Elements != null
                        && multiSurface.SurfaceMembers.Elements.Count > 0)
                    {
                        // The ID and srsName checks are independent of each other and of the
                        // reference comparison, so all three can report errors for the same
                        // geometry.
                        if (multiSurface.Id != null && multiSurface.Id.Value != null)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", "MultiSurface"), extraction.RoomInstallation.AddIDText());
                        }
                        if (multiSurface.SrsName != null && multiSurface.SrsName.Value != null)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.RoomInstallation.AddIDText());
                        }
                        var lod4Geometrys = multiSurface.SurfaceMembers.Elements;
                        // The hrefs are collected as they are, including null ones. The boundedBy
                        // side holds only IDs that have a value.
                        var boundedByIDs = CollectBoundedByRefIDs(extraction.RoomInstallation);
                        List<string> hrefIDs = new List<string>();
                        for (int i = 0; i < lod4Geometrys.Count; i++)
                        {
                            hrefIDs.Add(lod4Geometrys[i].hRefId);
                        }
                        // The comparison runs in both directions with List.Contains, so each
                        // direction is quadratic in the list sizes and duplicates are not
                        // reported. For example, hrefs {A, B} and boundedBy IDs {B, C} yield
                        // LK_NotFoundInBoundedBy for A and LK_GroupMemberNotFound for C.
                        for (int i = 0; i < hrefIDs.Count; i++)
                        {
                            if (!boundedByIDs.Contains(hrefIDs[i]))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", hrefIDs[i]), extraction.RoomInstallation.AddIDText());
                            }
                        }
                        // This is the reverse direction: every boundedBy surface must be
                        // referenced by the geometry. A repeated ID is reported once for each time
                        // it occurs in the list.
                        for (int i = 0; i < boundedByIDs.Count; i++)
                        {
                            if (!hrefIDs.Contains(boundedByIDs[i]))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GroupMemberNotFound", boundedByIDs[i]), extraction.RoomInstallation.AddIDText());
                            }
                        }
                    }
                    else
                    {
                        // The MultiSurface exists but has no members to reference.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SurfaceMemberNotFoundInMultiSurface"), extraction.RoomInstallation.AddIDText());
                    }
                }
                else
                {
                    // The LOD4 geometry is present but is not a MultiSurface.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInGeometry"), extraction.RoomInstallation.AddIDText());
                }
            }
            else
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }
        /// <summary>
        /// Builds a flat list of the IDs of the surface members inside each boundedBy surface's
        /// LOD4 multi-surface, in list order. Null or empty levels are skipped, so the result is
        /// empty rather than null when nothing is found.
        /// </summary>
        private List<string> CollectBoundedByRefIDs(Gml.IntBuildingInstallation roomInstallation)
        {
            List<string> boundedByIDs = new List<string>();

            if (roomInstallation.BoundedBys != null &&
                roomInstallation.BoundedBys.Elements != null &&
                roomInstallation.BoundedBys.Elements.Count > 0)
            {
                var boundedBys = roomInstallation.BoundedBys.Elements;

                for (int j = 0; j < boundedBys.Count; j++)
                {
                    if (boundedBys[j] != null &&
                        boundedBys[j].Element != null &&
                        boundedBys[j].Element.Lod4MultiSurface != null &&
                        boundedBys[j].Element.Lod4MultiSurface.Element != null)
                    {
                        var surfaceMember = boundedBys[j].Element.Lod4MultiSurface.Element;
                        if (surfaceMember.SurfaceMembers != null &&
                            surfaceMember.SurfaceMembers.Elements != null &&
                            surfaceMember.SurfaceMembers.Elements.Count > 0)
                        {
                            var sm = surfaceMember.SurfaceMembers.Elements;
                            for (int i = 0; i < sm.Count; i++)
                            {
                                // Only members whose ID has a value are collected; the member's
                                // Element itself is not null-checked.
                                if (sm[i].Element.Id != null && sm[i].Element.Id.HasValue)
                                {
                                    boundedByIDs.Add(sm[i].Element.Id.Value);
                                }
                            }
                        }
                    }
                }
            }
            return boundedByIDs;
        }
    }
}
