/*
 * Runs the shared polygon-intersection check on every non-null bounding surface of each balcony,
 * skipping roof surfaces. A balcony with no boundedBy list is left unchecked. The city-model
 * overload applies this to each balcony extraction in turn.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByPolygonIntersection";
            }
        }

        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            // BoundedBy Polygon Kesişim Kontrolcüsü
            // Çatı yüzeyinde kesişim kontrolü yapılmayacak
            if (extraction.Balcony.BoundedBys == null || extraction.Balcony.BoundedBys.Elements == null)
                return;

            List<Gml.SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Balcony.BoundedBys.Elements;

            for (int i = 0; i < boundedBys.Count; i++)
            {
                if (boundedBys[i].Element == null)
                    continue;

                if (boundedBys[i].Element is RoofSurface)
                    continue;

                // Messages come from the utility, which writes straight to the output. No balcony
                // ID text is passed here, unlike the other balcony validators.
                GeneralUtilities.CheckIntersectionPolygons(boundedBys[i].Element, output);
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                this.Validate(extraction.BalconyExtractions[i], output);
            }
        }
    }
}
