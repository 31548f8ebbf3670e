/*
 * Runs the shared polygon intersection check on each boundary surface of every room in the
 * independent section parts. Null entries and roof surfaces are skipped. Every other surface goes
 * to GeneralUtilities.CheckIntersectionPolygons, which writes to the output itself, and the
 * city-model overload applies this to each part in order.
 */
using System.Windows.Forms;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByPolygonIntersection";
            }
        }

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null) return;
            var BoundedBys = extraction.Room.BoundedBys.Elements;
            for (int i = 0; i < BoundedBys.Count; ++i)
            {
                if (BoundedBys[i] == null || BoundedBys[i].Element == null)
                    continue;

                // Roof surfaces are left out of this check entirely.
                if (BoundedBys[i].Element is Gml.RoofSurface)
                    continue;

                // Unlike the other boundary validators, no room ID text is passed here, so the
                // message carries only what the utility adds.
                GeneralUtilities.CheckIntersectionPolygons(BoundedBys[i].Element, output);
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int j = 0; j < extraction.IndependentSectionPartExtractions.Count; j++)
            {
                this.Validate(extraction.IndependentSectionPartExtractions[j], output);
            }
        }
    }
}
