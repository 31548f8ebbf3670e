/*
 * Counts the boundary surfaces of each building part by kind and reports two kinds of problem: a
 * surface of any kind other than roof, wall, ground or outer floor, and a roof count that is not
 * exactly one while the part has no outer floor surface. The city-model overload runs the per-part
 * check on each building part in order. Both errors go to the same output with the part's ID text
 * attached, and no success message is written.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class BoundedByContentValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByContent";

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // The counters are only read for the roof rule below, where wall and ground counts
            // play no part.
            int roof = 0;
            int wall = 0;
            int ground = 0;
            int floor = 0;
            if (extraction.BuildingPart.BoundedBys != null && extraction.BuildingPart.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = extraction.BuildingPart.BoundedBys.Elements;
                for (int i = 0; i < boundarySurfaces.Count; i++)
                {
                    // The type tests run in order and stop at the first match, so each surface
                    // adds to one counter at most. A null element matches none of them and is
                    // reported as an invalid type.
                    if (boundarySurfaces[i].Element is RoofSurface)
                    {
                        roof++;
                    }
                    else if (boundarySurfaces[i].Element is WallSurface)
                    {
                        wall++;
                    }
                    else if (boundarySurfaces[i].Element is GroundSurface)
                    {
                        ground++;
                    }
                    else if (boundarySurfaces[i].Element is OuterFloorSurface)
                    {
                        floor++;
                    }
                    else
                    {
                        output.OutputError(
                          LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType",
                          boundarySurfaces[i].Element?.GmlLocalName,
                          "GroundSurface, WallSurface, RoofSurface and OuterFloorSurface"),
                         GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                }
                // The roof count must be exactly one unless at least one outer floor surface
                // exists. For example, two roofs and no outer floor gives an error carrying "2",
                // while two roofs and one outer floor passes.
                if (roof != 1)
                {
                    if (floor == 0)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PhotoRoofSurfaceCountError", roof.ToString()),
                        GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                }
            }
        }

        /// <summary>
        /// Each building part is checked on its own, and no state is kept between parts.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }
    }
}
