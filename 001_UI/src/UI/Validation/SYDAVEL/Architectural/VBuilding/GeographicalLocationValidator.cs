/*
 * Checks that the boundary surfaces of a building have valid TM coordinates. It walks every fully
 * populated boundary-surface chain and tests each surface member. It stops at the first failing
 * surface, so each building gets at most one error. The city-model overload runs this check only
 * when geographic controls are not being skipped.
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
    public sealed class GeographicalLocationValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geographicalLocation";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // When the building has no boundary surfaces, no error is reported here, unlike in the
            // boundedBy validator.
            if (extraction.Building.BoundedBys != null && extraction.Building.BoundedBys.Elements != null && extraction.Building.BoundedBys.Elements.Count > 0)
            {
                bool isGeographicalDataRight = true;

                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> allBoundedBy = extraction.Building.BoundedBys.Elements;
                for (int i = 0; i < allBoundedBy.Count; i++)
                {
                    // A boundary surface whose chain is incomplete at any link is skipped silently
                    // rather than reported.
                    if (!(allBoundedBy[i] != null && allBoundedBy[i].Element != null && allBoundedBy[i].Element.Lod2MultiSurface != null && allBoundedBy[i].Element.Lod2MultiSurface.Element != null && allBoundedBy[i].Element.Lod2MultiSurface.Element.SurfaceMembers != null && allBoundedBy[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements != null))
                    {
                        continue;
                    }

                    List<SingleInnerClassNodeProperty<AbstractSurface>> insideSurfaceMembers = allBoundedBy[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < insideSurfaceMembers.Count; j++)
                    {
                        // The flag is overwritten for each surface, so it holds the result of the
                        // most recent test, and a failure ends the inner loop.
                        isGeographicalDataRight = insideSurfaceMembers[j].Element.HasSurfaceValidTMCoordinates();
                        if (!isGeographicalDataRight)
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", insideSurfaceMembers[j].Element.Id.Value), extraction.Building.AddIDText());
                            break;
                        }
                    }

                    // This repeats the failure out of the outer loop, so one bad surface stops the
                    // whole building check.
                    if (!isGeographicalDataRight)
                    {
                        break;
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // When the UI options ask for geographic controls to be skipped, the building is not
            // checked at all.
            if (!extraction.ArchUIInformations.SkipGeographicControls)
            {
                Validate(extraction.BuildingExtraction, output);
            }
        }
    }
}
