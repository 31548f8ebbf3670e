/*
 * Checks the LOD2 surfaces of each terrace's boundary surfaces with
 * GeneralUtilities.HasSurfaceValidTMCoordinates. It reports at most one error per terrace, naming
 * the first surface that fails. The city-model overload skips the whole check when the model's UI
 * information asks to skip geographic controls; otherwise it runs the terrace check for each
 * terrace in turn.
 */
using UI.Validation.Core;
using System.Collections.Generic;
using Gml;
using UI.Validation.Utility;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using ProjNet.CoordinateSystems;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
   public sealed class GeographicalLocationValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "GeographicalLocation"; } }

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.Terrace.BoundedBys != null && extraction.Terrace.BoundedBys.Elements != null)
            {
                // Holds the latest check result, with true meaning the surface passed. It starts
                // true, so a terrace without surfaces reports nothing.
                bool notVaild = true;
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Empty boundary entries are skipped, but a present element is expected to
                    // carry a Lod2MultiSurface with surface members.
                    if (boundedBys[i] == null || boundedBys[i].Element == null)
                    {
                        continue;
                    }
                    List<SingleInnerClassNodeProperty<AbstractSurface>> multiSurface = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for (int j = 0; j < multiSurface.Count; j++)
                    {
                        notVaild = GeneralUtilities.HasSurfaceValidTMCoordinates(multiSurface[j].Element);
                        if (notVaild == false)
                        {
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_InvalidTM", new string[] { multiSurface[j].Element.Id.Value }), extraction.Terrace.AddIDText());
                            // Leaving the inner loop here, and the outer loop below, stops the
                            // scan at the first failing surface. Later failing surfaces of the
                            // same terrace are not reported.
                            break;
                        }
                    }
                    if (notVaild == false)
                    {
                        break;
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (!extraction.ArchUIInformations.SkipGeographicControls)
            {
                for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
                {
                    Validate(extraction.TerraceExtractions[i], output);
                }
            }
        }
    }
}
