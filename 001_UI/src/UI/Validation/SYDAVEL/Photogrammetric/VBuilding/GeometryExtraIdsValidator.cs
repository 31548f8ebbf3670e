/*
 * Reports redundant gml:id values on the container geometries of a building: the LoD0 roof-edge
 * and footprint MultiSurfaces, the LoD1 Solid and its exterior, and each LoD2 boundary surface
 * together with its MultiSurface. Validate runs the three LoD checks in turn on one building. Each
 * check writes its own LK_ElementHasRedundantID errors to the shared output, tagged with the
 * building's id, so one building can yield several messages. LoD0 roof-edge polygons whose id
 * contains an underscore also go through ValidateGUID, which checks that the part after the first
 * underscore parses as a Guid. The CityModelExtraction overload forwards to the building overload,
 * and no success entry is written.
 */
using Gml;
using System.Collections.Generic;
using System;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    /// <summary>
    /// Geometry id'lere bakan Validation nesnemizi oluşturuyoruz.
    /// </summary>
    public sealed class GeometryExtraIdsValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// İsimlendirme
        /// </summary>
        public string Name => "GeometryIds";

        /// <summary>
        /// The order of the three calls only sets the order of messages; none returns a value, and
        /// none stops the others.
        /// </summary>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            ValidateForLod0(extraction.Building, output);
            ValidateForLod1(extraction.Building, output);
            ValidateForLod2(extraction.Building, output);
        }
        /// <summary>
        /// Lod0 için id kontrolü
        /// </summary>
        /// <param name="building">Kontrol edilecek Building nesnesi</param>
        /// <param name="output">Arayüzde gösterilecek hatalar</param>
        private void ValidateForLod0(Building building, IValidationOutput output)
        {
            #region Lod0Roof
            // Both the property and its resolved element must exist; a building without a roof
            // edge gets no error here, it is just not checked.
            if (building.Lod0RoofEdge != null && building.Lod0RoofEdge.Element != null)
            {
                MultiSurface lod0MultiSurface = building.Lod0RoofEdge.Element;
                // Id.HasValue means an id is written on the MultiSurface itself, and any such id
                // is reported, whatever its value.
                if (lod0MultiSurface.Id.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", lod0MultiSurface.GmlLocalName), GeneralUtilities.AddIDText(building));
                }
                // Leaves ValidateForLod0 when the roof edge has no member list to walk.
                if (lod0MultiSurface.SurfaceMembers == null || lod0MultiSurface.SurfaceMembers.Elements == null)
                {
                    return;
                }
                List<SingleInnerClassNodeProperty<AbstractSurface>> lod0SurfaceMembers = lod0MultiSurface.SurfaceMembers.Elements;
                for (int i = 0; i < lod0SurfaceMembers.Count; i++)
                {
                    // Null member properties and members whose element did not resolve are skipped
                    // without an error.
                    if (lod0SurfaceMembers[i] == null || lod0SurfaceMembers[i].Element == null)
                    {
                        continue;
                    }
                    // Only Polygon members are checked, since other AbstractSurface kinds give
                    // null from the cast. An id without an underscore is never checked, so "Roof1"
                    // passes while "Roof_x" goes on to ValidateGUID.
                    Polygon polygonElement = lod0SurfaceMembers[i].Element as Polygon;
                    if (polygonElement != null && polygonElement.Id.HasValue && polygonElement.Id.Value.Contains("_"))
                    {
                        ValidateGUID(building, polygonElement.Id.Value, output);
                    }
                }
            }
            #endregion

            #region Lod0Foot
            if (building.Lod0FootPrint != null && building.Lod0FootPrint.Element != null)
            {
                MultiSurface lod0MultiSurface = building.Lod0FootPrint.Element;
                if (lod0MultiSurface.Id.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", lod0MultiSurface.GmlLocalName), GeneralUtilities.AddIDText(building));
                }
            }
            #endregion
        }
        /// <summary>
        /// Lod1 için Id kontrolü
        /// </summary>
        /// <param name="building">Kontrol edilecek Building nesnesi</param>
        /// <param name="output">Arayüzde gösterilecek hatalar</param>
        private void ValidateForLod1(Building building, IValidationOutput output)
        {
            // The is test also rejects a null element, so a Lod1Solid property without a Solid is
            // skipped entirely.
            if (building.Lod1Solid != null && building.Lod1Solid.Element is Solid)
            {
                Solid solidElement = building.Lod1Solid.Element as Solid;
                // Here an id counts as present when both the Id wrapper and its Value are
                // non-null, rather than by HasValue.
                if (solidElement.Id != null && solidElement.Id.Value != null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", solidElement.GmlLocalName), GeneralUtilities.AddIDText(building));
                }
                if (solidElement.Exterior != null && solidElement.Exterior.Element != null)
                {
                    if (solidElement.Exterior.Element.Id != null && solidElement.Exterior.Element.Id.Value != null)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", solidElement.Exterior.Element.GmlLocalName), GeneralUtilities.AddIDText(building));
                    }
                    // The as cast gives null for any exterior that is not a CompositeSurface, and
                    // such an exterior skips this check.
                    CompositeSurface compositeSurface = solidElement.Exterior.Element as CompositeSurface;
                    if (compositeSurface != null && compositeSurface.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", compositeSurface.GmlLocalName), GeneralUtilities.AddIDText(building));

                    }
                }
            }
        }
        /// <summary>
        /// Lod2 için Id kontrolü
        /// </summary>
        /// <param name="building">Kontrol edilecek Building nesnesi</param>
        /// <param name="output">Arayüzde gösterilecek hatalar</param>
        private void ValidateForLod2(Building building, IValidationOutput output)
        {
            if (building.BoundedBys != null && building.BoundedBys.Elements != null)
            {
                // Each boundedBy entry is one boundary surface. The loop checks the surface's own
                // id first and then the id of its LoD2 MultiSurface, so one surface can give up to
                // two errors.
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> lod2BoundaryElements = building.BoundedBys.Elements;
                for (int l01 = 0; l01 < lod2BoundaryElements.Count; l01++)
                {
                    // An unresolved boundedBy reference leaves the element null and is skipped
                    // without an error.
                    if (lod2BoundaryElements[l01].Element == null)
                    {
                        continue;
                    }

                    if (lod2BoundaryElements[l01].Element.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", lod2BoundaryElements[l01].Element.GmlLocalName), GeneralUtilities.AddIDText(building));
                    }

                    // A boundary surface without a LoD2 MultiSurface still had its own id checked
                    // above; only the inner check is skipped.
                    if (lod2BoundaryElements[l01].Element.Lod2MultiSurface == null || lod2BoundaryElements[l01].Element.Lod2MultiSurface.Element == null)
                    {
                        continue;
                    }

                    MultiSurface lod2MultiSurfaceElement = lod2BoundaryElements[l01].Element.Lod2MultiSurface.Element;

                    if (lod2MultiSurfaceElement.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", lod2MultiSurfaceElement.GmlLocalName), GeneralUtilities.AddIDText(building));
                    }
                }
            }
        }
        /// <summary>
        /// Id field'inda "_" varsa Guid'i var mı yok mu çalışıyor.
        /// </summary>
        /// <param name="guidCandidate">"PolygonGuid_DA7BEC38-BC58-4973-9369-31843F5D7ACF" değeri geçiliyor</param>
        private void ValidateGUID(Building building, string guidCandidate, IValidationOutput output)
        {
            // Split('_')[1] is the text between the first and second underscore, or up to the end
            // when there is only one. For example, "Roof_abc" yields "abc", and "A_B_C" yields
            // only "B". The caller only passes ids containing an underscore, so index 1 exists.
            if (!Guid.TryParse(guidCandidate.Split('_')[1], out _))
            {
                // The error names the building rather than the polygon, so several bad polygons
                // produce identical lines.
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(building));
            }

        }
        /// <summary>
        /// Checks only the city model's single BuildingExtraction; building parts are covered by
        /// the VBuildingPart validators.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
