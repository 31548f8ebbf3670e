/*
 * For each non-null boundary surface of a building, runs the shared polygon ID check on the
 * surface and the linear ring ID check on its LoD2 multi-surface. Both checks are given the
 * building's ID text for their messages. An absent boundary collection or list produces no output.
 * The city-model overload delegates here.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class BoundedBysIDValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByIDs"; public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.BoundedBys == null || extraction.Building.BoundedBys.Elements == null)
            {
                return;
            }
            var aList = extraction.Building.BoundedBys.Elements;
            for (var count = 0; count < aList.Count; count++)
            {
                if (aList[count] == null || aList[count].Element == null)
                {
                    continue;
                }
                // Both checks run for each surface, so one surface can add errors from each.
                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.Building), aList[count].Element, output);
                GeneralSurfaceControls.LinearRingIDControl(aList[count].Element.Lod2MultiSurface.Element, output, GeneralUtilities.AddIDText(extraction.Building));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        { this.Validate(extraction.BuildingExtraction, output); }
    }
}
