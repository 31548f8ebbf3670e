/*
 * Checks the identifiers of each common-area room's boundary surfaces through the shared surface
 * controls. Every non-empty surface gets a polygon ID check, and a surface with an LoD4
 * multi-surface also gets a linear ring ID check. Errors are tagged with the room's ID text, and
 * the CityModelExtraction overload runs this for every common-area extraction.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class BoundedBysIDValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByIDs";

        public void Validate(CommonAreaExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null) return;

            var elements = extraction.Room.BoundedBys.Elements;
            
            for (int i = 0; i < elements.Count; i++)
            {
                if (elements[i] == null || elements[i].Element == null)
                    continue;
                // The room's ID text, not the surface's, is what these controls receive as the
                // location for their errors.
                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.Room), elements[i].Element, output);
                
                // The ring check reads Lod4MultiSurface only. A surface without it still gets the
                // polygon check above but no ring check.
                if (elements[i].Element.Lod4MultiSurface != null && elements[i].Element.Lod4MultiSurface.Element != null)
                {
                    GeneralSurfaceControls.LinearRingIDControl(elements[i].Element.Lod4MultiSurface.Element, output, GeneralUtilities.AddIDText(extraction.Room));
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
