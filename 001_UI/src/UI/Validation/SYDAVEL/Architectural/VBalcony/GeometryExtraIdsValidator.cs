/*
 * Reports identifiers on a balcony's geometry. An Id on any boundary surface, or on that surface's
 * LOD2 multi-surface, gives a redundant-ID error. A polygon Id that contains an underscore must
 * carry a GUID after it. The model-level Validate sends every balcony extraction to the
 * per-balcony Validate, which walks boundary surfaces, then their multi-surface, then each polygon
 * member, skipping null links at each level. All errors are attributed to the balcony, so one
 * balcony can yield several.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using Polygon = Gml.Polygon;
using MultiSurface = Gml.MultiSurface;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
public sealed class GeometryExtraIdsValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
{
    public string Name
    {
        get { return "geometryExtraIds"; }
    }

    public void Validate(BalconyExtraction extraction, IValidationOutput output)
    {
        // A balcony with no boundary list produces no output.
        if (extraction.Balcony.BoundedBys != null && extraction.Balcony.BoundedBys.Elements != null)
        {
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundaryElements = extraction.Balcony.BoundedBys.Elements;
            for (int i = 0; i < boundaryElements.Count; i++)
            {
                if (boundaryElements[i].Element == null)
                    continue;

                // The message names the element by its GML local name, so it shows which kind of
                // surface carried the Id.
                if (boundaryElements[i].Element.Id.HasValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", boundaryElements[i].Element.GmlLocalName), 
                        GeneralUtilities.AddIDText(extraction.Balcony));
                }
                // The Id check above runs even when the surface has no LOD2 multi-surface; only
                // the deeper checks need it.
                if (boundaryElements[i].Element.Lod2MultiSurface != null && boundaryElements[i].Element.Lod2MultiSurface.Element != null)
                {
                    MultiSurface surface = boundaryElements[i].Element.Lod2MultiSurface.Element;
                    if (surface.Id.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", surface.GmlLocalName),
                            GeneralUtilities.AddIDText(extraction.Balcony));
                    }
                    if (surface.SurfaceMembers != null && surface.SurfaceMembers.Elements != null)
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = surface.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            if (surfaceMembers[j] != null && surfaceMembers[j].Element != null)
                            {
                                Polygon polygon = surfaceMembers[j].Element as Polygon;
                                // Members that are not Gml.Polygon, have no Id, or have an Id
                                // without an underscore are not checked for a GUID.
                                if (polygon != null && polygon.Id.HasValue && polygon.Id.Value.Contains("_"))
                                {
                                    ValidateGUID(extraction.Balcony, polygon.Id.Value, output);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void ValidateGUID(BuildingInstallation buildingInstallation, string guidCandidate, IValidationOutput output)
    {
        Guid result;
        // Only the text between the first and second underscore is parsed: for "p_x_y" the
        // candidate is "x". Guid.TryParse accepts the standard layouts, such as hyphenated groups
        // or 32 plain hex digits.
        if (!Guid.TryParse(guidCandidate.Split('_')[1], out result))
        {
            // The error names the balcony rather than the polygon, so several bad polygons on one
            // balcony give repeated identical messages.
            output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(buildingInstallation));
        }
    }

    public void Validate(CityModelExtraction extraction, IValidationOutput output)
    {
        // Every balcony is checked, with no filtering by storey or section.
        for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
        {
            Validate(extraction.BalconyExtractions[i], output);
        }
    }
}
}
