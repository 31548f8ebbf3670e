/*
 * Checks, for every building installation in a city model, which kinds of boundary surfaces bound
 * it and reports counts that break the rules. The city-model overload passes each installation
 * extraction to the per-installation check. That check tallies roof, wall, ground and outer-floor
 * surfaces and reports any other surface type as it meets it. After the tally it reports a roof
 * count other than one, unless an outer floor surface exists, and it reports any ground surface at
 * all.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class BoundedByContentValidator : Core.IValidator<BuildingInstallationExtraction>, Core.IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "boundedByContent"; }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            // Counters are kept per installation, and an installation with no bounded-by list
            // produces no message here.
            int numberOfRoofSurface = 0, numberOfWallSurface = 0, numberOfGroundSurface = 0, numberOfOuterFloorSurface = 0;
            if (extraction.BuildingInstallation.BoundedBys != null && extraction.BuildingInstallation.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.BuildingInstallation.BoundedBys.Elements;
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // The type tests run in order, so the first matching kind wins. Any other
                    // boundary surface gets an invalid-type error that names its GML local name
                    // and the four allowed kinds.
                    if (boundedBys[i].Element is RoofSurface)
                        numberOfRoofSurface++;
                    else if (boundedBys[i].Element is WallSurface)
                        numberOfWallSurface++;
                    else if (boundedBys[i].Element is GroundSurface)
                        numberOfGroundSurface++;
                    else if (boundedBys[i].Element is OuterFloorSurface)
                        numberOfOuterFloorSurface++;
                    else
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", boundedBys[i].Element.GmlLocalName, "GroundSurface, WallSurface, RoofSurface and OuterFloorSurface"),
                                           GeneralUtilities.AddIDText(extraction.BuildingInstallation)
                                          );
                }

                // Example: zero roofs with one outer floor passes, while two roofs with no outer
                // floor reports the count two.
                if (numberOfRoofSurface != 1 && numberOfOuterFloorSurface == 0)
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PhotoRoofSurfaceCountError", numberOfRoofSurface.ToString()),
                                       GeneralUtilities.AddIDText(extraction.BuildingInstallation));

                // Ground surfaces are reported with their count, so even a single one gives an
                // error.
                if (numberOfGroundSurface != 0)
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GroundCountCheckForInstallation", numberOfGroundSurface.ToString()), GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingInstallationExtractions.Count; i++)
                Validate(extraction.BuildingInstallationExtractions[i], output);
        }
    }
}
