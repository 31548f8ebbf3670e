/*
 * Validates each boundary surface listed in a building's boundedBy. For each one it checks that an
 * inner element exists and that it has an LoD2 multi-surface. Each member of that multi-surface
 * must be a polygon inside the city model's envelope, must pass the decimal-digit check on its
 * points, and must carry no srsName of its own. The envelope comes from the city-model overload,
 * which must run before the building check.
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
    public sealed class BoundedBysValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The city model's boundedBy envelope, assigned in the city-model overload just before the
        /// building overload uses it.
        /// </summary>
        private Envelope envelope;

        public string Name => "boundedBy";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A missing boundedBy list is reported once, and no per-surface checks follow.
            if (extraction.Building.BoundedBys == null || extraction.Building.BoundedBys.Elements == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
                return;
            }

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> allBoundedBy = extraction.Building.BoundedBys.Elements;
            for (int i = 0; i < allBoundedBy.Count; i++)
            {
                // A null entry or an entry with no inner element is reported and skipped, and the
                // null-conditional chain in the message argument keeps this branch from throwing.
                if (allBoundedBy[i] == null || allBoundedBy[i].Element == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement", allBoundedBy[i]?.Element?.GmlLocalName), extraction.Building.AddIDText());
                    continue;
                }
                else if (allBoundedBy[i].Element.Lod2MultiSurface != null && allBoundedBy[i].Element.Lod2MultiSurface.Element != null)
                {
                    List<SingleInnerClassNodeProperty<AbstractSurface>> insideSurfaceMembers = allBoundedBy[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < insideSurfaceMembers.Count; j++)
                    {
                        // Non-polygon members are reported and skipped, so the cast to Polygon
                        // further down always succeeds for the members that reach it.
                        if (!(insideSurfaceMembers[j].Element is Polygon))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface", insideSurfaceMembers[j].Element?.Id.Value), extraction.Building.AddIDText());
                            continue;
                        }

                        // Each polygon must lie within the envelope taken from the city model.
                        if (!insideSurfaceMembers[j].Element.IsSurfaceInEnvelope(this.envelope))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", insideSurfaceMembers[j].Element.Id.Value), extraction.Building.AddIDText());
                        }

                        if (!insideSurfaceMembers[j].Element.DoesAllPointsOfSurfaceHaveNDecimalDigits())
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), extraction.Building.AddIDText());
                        }

                        Polygon insideSurfaceMember = insideSurfaceMembers[j].Element as Polygon;
                        // A polygon that declares its own srsName is reported as an error.
                        if (insideSurfaceMember.SrsName.HasValue)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonHasSrsError"), extraction.Building.AddIDText());
                        }
                    }
                }
                else
                {
                    // A boundary surface with an inner element but no LoD2 multi-surface is
                    // reported using the surface's GML local name.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod2MSNotFoundInBoundarySurface", allBoundedBy[i].Element.GmlLocalName), extraction.Building.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // The envelope field must be set before delegating, because the building overload
            // reads it.
            this.envelope = extraction.Model.BoundedBy.Element;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
