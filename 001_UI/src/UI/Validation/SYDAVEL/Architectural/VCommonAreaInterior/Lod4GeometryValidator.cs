/*
 * Validates a common-area installation's lod4Geometry and cross-checks it against its boundedBy
 * surfaces. The geometry must be a MultiSurface with at least one surface member and no gml:id or
 * srsName of its own. The hrefs of its members are then compared, in both directions, with the IDs
 * of the surface members that CollectBoundedByRefIDs gathers from every boundedBy MultiSurface.
 * The model-level overload runs this for each common-area interior extraction.
 */
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using Gml;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class Lod4GeometryValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            // The error cases nest from outer to inner. No geometry gives a not-found error for
            // "lod4Geometry", a non-MultiSurface gives LK_MultiSurfaceNotFoundInGeometry, and an
            // empty member list gives LK_SurfaceMemberNotFoundInMultiSurface; only a populated
            // MultiSurface reaches the cross-check.
            if (extraction.CommonAreaInstallation.Lod4Geometry != null && extraction.CommonAreaInstallation.Lod4Geometry.Element != null)
            {
                if (extraction.CommonAreaInstallation.Lod4Geometry.Element is MultiSurface)
                {
                    MultiSurface lod4MultiSurface = extraction.CommonAreaInstallation.Lod4Geometry.Element as MultiSurface;
                    if (lod4MultiSurface.SurfaceMembers != null && lod4MultiSurface.SurfaceMembers.Elements != null && lod4MultiSurface.SurfaceMembers.Elements.Count > 0)
                    {
                        // The redundant-ID and srsName errors are reported without stopping, so
                        // the cross-check below still runs.
                        if (lod4MultiSurface.Id != null && lod4MultiSurface.Id.Value != null)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", "MultiSurface"), extraction.CommonAreaInstallation.AddIDText());
                        }

                        if (lod4MultiSurface.SrsName != null && lod4MultiSurface.SrsName.Value != null)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.CommonAreaInstallation.AddIDText());
                        }

                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = lod4MultiSurface.SurfaceMembers.Elements;
                        #region 	Check If Any Surface With Same href
                        List<string> boundedByRefIDs = CollectBoundedByRefIDs(extraction.CommonAreaInstallation);
                        List<string> groupMemberIDs = new List<string>();
                        for (int i = 0; i < surfaceMembers.Count; i++)
                        {
                            // Geometry members are taken by their hRefId, while boundedBy members
                            // are taken by their own element ID, so a match means this member
                            // references that polygon.
                            groupMemberIDs.Add(surfaceMembers[i].hRefId);
                        }

                        // Example: hrefs A and B against boundedBy IDs B and C give one
                        // LK_NotFoundInBoundedBy for A and one LK_GroupMemberNotFound for C. Both
                        // lists are searched linearly with Contains, so an unmatched ID that
                        // appears twice is reported twice.
                        for (int i = 0; i < groupMemberIDs.Count; i++)
                        {
                            if (!boundedByRefIDs.Contains(groupMemberIDs[i]))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", groupMemberIDs[i]), extraction.CommonAreaInstallation.AddIDText());
                            }
                        }
                        // This reverse pass catches boundary polygons that the geometry never
                        // references.
                        for (int i = 0; i < boundedByRefIDs.Count; i++)
                        {
                            if (!groupMemberIDs.Contains(boundedByRefIDs[i]))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GroupMemberNotFound", boundedByRefIDs[i]), extraction.CommonAreaInstallation.AddIDText());
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SurfaceMemberNotFoundInMultiSurface"), extraction.CommonAreaInstallation.AddIDText());
                    }
                }
                else
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInGeometry"), extraction.CommonAreaInstallation.AddIDText());
                }
            }
            else
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
        }

        public string Name => "lod4Geometry";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }

        /// <summary>
        /// Gathers the IDs of all surface members across every boundedBy MultiSurface of the
        /// installation, in list order and keeping duplicates. Null entries, surfaces without an
        /// lod4 MultiSurface or members, and members whose ID has no value are skipped. An absent
        /// or empty boundedBy list yields an empty list, and then every geometry member is reported
        /// as not found in boundedBy.
        /// </summary>
        private List<string> CollectBoundedByRefIDs(IntBuildingInstallation roomInstallation)
        {
            List<string> boundedByIds = new List<string>();

            if (roomInstallation.BoundedBys != null && roomInstallation.BoundedBys.Elements != null && roomInstallation.BoundedBys.Elements.Count > 0)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = roomInstallation.BoundedBys.Elements;
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i] == null || boundedBys[i].Element == null || boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                        continue;

                    MultiSurface multiSurface = boundedBys[i].Element.Lod4MultiSurface.Element;
                    if (multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null && multiSurface.SurfaceMembers.Elements.Count > 0)
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> members = multiSurface.SurfaceMembers.Elements;

                        for (int j = 0; j < members.Count; j++)
                        {
                            if (members[j].Element.Id != null && members[j].Element.Id.HasValue)
                            {
                                boundedByIds.Add(members[j].Element.Id.Value);
                            }
                        }
                    }
                }
            }
            return boundedByIds;
        }
    }
}
