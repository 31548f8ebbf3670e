/*
 * Checks that every surface in an independent section's LOD2 multi-surface has valid TM
 * coordinates, as judged by GeneralUtilities.HasSurfaceValidTMCoordinates. For each section, the
 * first failing surface produces one error naming that surface's id. The city-model overload does
 * nothing when the project's UI information asks to skip geographic controls. Geometry that is
 * missing or not a MultiSurface is ignored.
 */
using Gml;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class GeographicalLocationValidator : IValidator<IndependentSectionExtraction>,
                                                        IValidator<CityModelExtraction>
    {
        public string Name { get { return "geographicalLocation"; } }

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.IndependentSection.Lod2Geometry != null && extraction.IndependentSection.Lod2Geometry.Element != null)
            {
                // Only MultiSurface geometry is inspected. Any other geometry type passes without
                // output.
                if (!(extraction.IndependentSection.Lod2Geometry.Element is MultiSurface))
                    return;

                MultiSurface MultiSurface = (MultiSurface)extraction.IndependentSection.Lod2Geometry.Element;

                List<SingleInnerClassNodeProperty<AbstractSurface>> element = MultiSurface.SurfaceMembers.Elements;

                for (int i = 0; i < element.Count; i++)
                {
                    if (!GeneralUtilities.HasSurfaceValidTMCoordinates(element[i].Element))
                    {
                        // The message quotes the failing surface's id value, so that surface must
                        // carry an id.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", new string[] { element[i].Element.Id.Value }),
                                           extraction.IndependentSection.AddIDText());
                        // Stops at the first invalid surface, so each section reports at most one
                        // TM error however many surfaces fail.
                        break;
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // With SkipGeographicControls set, no section is checked at all.
            if (!extraction.ArchUIInformations.SkipGeographicControls)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }
}
