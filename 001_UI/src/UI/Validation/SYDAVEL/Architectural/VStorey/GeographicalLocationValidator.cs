/*
 * Checks that the surfaces of each storey's geometry have valid TM coordinates, as judged by
 * GeneralUtilities.HasSurfaceValidTMCoordinates. Storeys without geometry, or whose geometry
 * element is not a MultiSurface, produce no error. The city-model overload skips every storey when
 * the extraction's SkipGeographicControls flag is set.
 */
using Gml;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class GeographicalLocationValidator : IValidator<StoreyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "geographicalLocation";

        

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            if (extraction.Storey.Geometry != null && extraction.Storey.Geometry.Element != null)
            {
                if (extraction.Storey.Geometry.Element is MultiSurface)
                {
                    MultiSurface multiSurface = extraction.Storey.Geometry.Element as MultiSurface;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;

                    for (int i = 0; i < surfaceMembers.Count; i++)
                    {
                        // The message names the failing surface's id, while the location text
                        // names the storey.
                        if (!GeneralUtilities.HasSurfaceValidTMCoordinates(surfaceMembers[i].Element))
                        {
                            output.OutputError(
                                Localization.LocalizationManager.GetLocalizedWordForKey(
                                    "LK_InvalidTM", surfaceMembers[i].Element.Id.Value),
                                UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Storey)
                                );
                            // Checking stops at the first invalid surface, so a storey yields at
                            // most one error even when several of its surfaces fail.
                            break;
                        }
                    }
                }
                
            }

        }
              
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // When this flag is set, the validator does nothing for the whole model.
            if(!extraction.ArchUIInformations.SkipGeographicControls)
                for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                    Validate(extraction.StoreyExtractions[i], output);
        }

        
    }
}
