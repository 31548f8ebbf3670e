/*
 * Counts each common-area room's boundary surfaces by kind. It reports the room when it has no
 * ceiling, no floor or fewer than three interior walls, and when a surface is of a kind outside
 * the four accepted ones. The CityModelExtraction overload hands every common-area extraction in
 * turn to the per-room overload, and both write errors straight to the same output.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class BoundedByContentValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByContent";

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {
            int ceilingCount = 0;
            int wallCount = 0;
            int floorCount = 0;

            // A room with no boundary list reports nothing at all, because the three count checks
            // sit inside this block.
            if (extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null)
            {
                var elements = extraction.Room.BoundedBys.Elements;
                
                for (int i = 0; i < elements.Count; i++)
                {
                    // Empty entries are skipped without being counted, so they neither satisfy nor
                    // break the count rules.
                    if (elements[i] == null || elements[i].Element == null)
                        continue;
                        
                    if (elements[i].Element is CeilingSurface)
                    {
                        ceilingCount++;
                    }
                    else if (elements[i].Element is InteriorWallSurface)
                    {
                        wallCount++;
                    }
                    else if (elements[i].Element is FloorSurface)
                    {
                        // Floors are counted here. The WallSurface branch that follows is empty,
                        // so a plain WallSurface is accepted but does not add to wallCount; only
                        // InteriorWallSurface elements meet the three-wall rule.
                        floorCount++;
                    }
                    else if (elements[i].Element is WallSurface)
                    {
                    }
                    else
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", elements[i].Element.GmlLocalName, "WallSurface, InteriorWallSurface, CeilingSurface and FloorSurface"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
                
                if (ceilingCount == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_OACeilingCountCheck", ceilingCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                // Example: two InteriorWallSurface elements plus four WallSurface elements give
                // wallCount 2, so this reports the room with "2".
                if (wallCount < 3)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WallCountCheck", wallCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                if (floorCount == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_OAFloorCountCheck", floorCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
