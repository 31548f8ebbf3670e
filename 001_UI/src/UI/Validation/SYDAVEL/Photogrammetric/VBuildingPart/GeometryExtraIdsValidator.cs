/*
 * Reports redundant gml:id values on a building part's geometry containers: the LoD0 roof-edge and
 * footprint MultiSurfaces, the LoD1 Solid and its exterior, and each LoD2 boundary surface with
 * its MultiSurface. Validate runs the LoD0, LoD1 and LoD2 checks in that order. All three write
 * LK_ElementHasRedundantID errors, tagged with the part's id, to one output. Unlike the building
 * version, no polygon id inside LoD0 is checked for a Guid. The CityModelExtraction overload runs
 * the part check once for each extracted building part in list order, so an empty list writes
 * nothing.
 */
using Gml;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class GeometryExtraIdsValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "GeometryIds"; }
        }

        /// <summary>
        /// No success entry is written, so a part with no redundant ids leaves no trace in the
        /// output.
        /// </summary>
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            ValidateForLod0(extraction.BuildingPart, output);
            ValidateForLod1(extraction.BuildingPart, output);
            ValidateForLod2(extraction.BuildingPart, output);

        }

        private void ValidateForLod0(BuildingPart buildingPart, IValidationOutput output)
        {
            // Property and resolved element must both exist; an absent roof edge or footprint is
            // not an error.
            if (buildingPart.Lod0RoofEdge != null && buildingPart.Lod0RoofEdge.Element != null)
            {
                MultiSurface multiSurface = buildingPart.Lod0RoofEdge.Element;
                if (multiSurface.Id.HasValue)
                {
                    output.OutputError(
                    LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", multiSurface.GmlLocalName),
                    GeneralUtilities.AddIDText(buildingPart));
                }
                // Leaves ValidateForLod0 when the MultiSurface has no member list; members
                // themselves are never examined in this class.
                if (multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null)
                    return;
            }

            if (buildingPart.Lod0FootPrint != null && buildingPart.Lod0FootPrint.Element != null)
            {
                MultiSurface multiSurface = buildingPart.Lod0FootPrint.Element;
                if (multiSurface.Id.HasValue)
                {
                    output.OutputError(
                    LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", multiSurface.GmlLocalName),
                    GeneralUtilities.AddIDText(buildingPart));
                }
                if (multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null)
                    return;
            }


        }

        private void ValidateForLod1(BuildingPart buildingPart, IValidationOutput output)
        {
            // The is test also rejects a null element, so a property without a Solid is skipped.
            if (buildingPart.Lod1Solid != null && buildingPart.Lod1Solid.Element is Solid)
            {
                Solid solid = buildingPart.Lod1Solid.Element as Solid;

                // An id counts as present when both the wrapper and its Value are non-null.
                if (solid.Id != null && solid.Id.Value != null)
                {
                    output.OutputError(
                    LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", solid.GmlLocalName),
                    GeneralUtilities.AddIDText(buildingPart));
                }

                if (solid.Exterior != null && solid.Exterior.Element != null)
                {
                    if (solid.Exterior.Element.Id != null && solid.Exterior.Element.Id.Value != null)
                    {
                        output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", solid.Exterior.Element.GmlLocalName),
                        GeneralUtilities.AddIDText(buildingPart));
                    }
                    CompositeSurface exterior = solid.Exterior.Element as CompositeSurface;
                    if (exterior.Id.HasValue)
                    {
                        output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", exterior.GmlLocalName),
                        GeneralUtilities.AddIDText(buildingPart));
                    }
                }
            }
        }

        private void ValidateForLod2(BuildingPart buildingPart, IValidationOutput output)
        {
            if (buildingPart.BoundedBys != null && buildingPart.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = buildingPart.BoundedBys.Elements;

                for (int index = 0; index < boundarySurfaces.Count; index++)
                {
                    /// Bina parcasindaki cephe,catı,taban ve kapı elemanları
                    if (boundarySurfaces[index].Element == null)
                        continue;
                    // Each boundary surface's own id is checked before its MultiSurface's id, so
                    // one surface can give up to two errors.
                    if (boundarySurfaces[index].Element.Id.HasValue)
                    {
                        output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", boundarySurfaces[index].Element.GmlLocalName),
                        GeneralUtilities.AddIDText(buildingPart));
                    }
                    // Without a resolved LoD2 MultiSurface, only the surface's own id check above
                    // applies.
                    if (boundarySurfaces[index].Element.Lod2MultiSurface == null || boundarySurfaces[index].Element.Lod2MultiSurface.Element == null)
                        continue;

                    MultiSurface multiSurface = boundarySurfaces[index].Element.Lod2MultiSurface.Element;
                    if (multiSurface.Id.HasValue)
                    {
                        output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", multiSurface.GmlLocalName),
                        GeneralUtilities.AddIDText(buildingPart));
                    }
                    /// Cephe,catı,taban ve kapıların üstündeki geometriler(Multisurface)
                }
            }
        }

        /// <summary>
        /// Every part is validated into the same output, so errors from different parts are told
        /// apart only by each part's id text.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int index = 0; index < extraction.BuildingPartExtractions.Count; index++)
            {
                Validate(extraction.BuildingPartExtractions[index], output);
            }
        }
    }
}
