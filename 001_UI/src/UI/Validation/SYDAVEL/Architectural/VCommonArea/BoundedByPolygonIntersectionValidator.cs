/*
 * Runs the shared polygon intersection check on every boundary surface of each common-area room
 * except roof surfaces. The CityModelExtraction overload feeds every common-area extraction to the
 * per-room one.
 */
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByPolygonIntersection";

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null) return;

            var elements = extraction.Room.BoundedBys.Elements;
            for (int i = 0; i < elements.Count; i++)
            {
				if (elements[i] == null || elements[i].Element == null)
					continue;
					
                // Roof surfaces are left out of the intersection check entirely.
                if (elements[i].Element is RoofSurface)
                    continue;

                // Only the surface is passed here, not the room, so this call supplies no room
                // identifier for whatever the helper reports.
                GeneralUtilities.CheckIntersectionPolygons(elements[i].Element, output);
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
