/*
 * Checks that each balcony is bounded only by wall and floor surfaces, with at least one wall and
 * exactly one floor, and reports each breach tagged with the balcony's ID text. Any floor count
 * other than one is reported, and the message carries the count, so both zero and two or more
 * floors produce it. The city-model overload runs the per-balcony check on each balcony extraction
 * in list order.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class BoundedByContentValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByContent";
            }
        }
            
        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            // BoundedBy Kontrolcüsü

            // Duvarlara özel kontroller bu kısımda yapılır.
            int wallCount = 0;

            // Tabanlara özel kontroller bu kısımda yapılır.
            int floorCount = 0;

            // A balcony with no boundedBy list gets no messages at all, not even the missing-wall
            // or floor-count errors.
            if (extraction.Balcony.BoundedBys != null && extraction.Balcony.BoundedBys.Elements != null)
            {
                List<Gml.SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Balcony.BoundedBys.Elements;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Null surfaces are skipped and count as neither wall nor floor.
                    if (boundedBys[i].Element == null)
                        continue;

                    if(boundedBys[i].Element is WallSurface)
                    {
                        wallCount++;
                    }
                    else if(boundedBys[i].Element is FloorSurface)
                    {
                        floorCount++;
                    }
                    else
                    {
                        // Other surface types are reported once each, and counting continues. For
                        // example, a roof and one floor give this type error plus the missing-wall
                        // error, and no floor-count error.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", boundedBys[i].Element.GmlLocalName, "WallSurface and FloorSurface"), GeneralUtilities.AddIDText(extraction.Balcony));
                    }
                }

                // Yüzeylerin tipleri geçerliyken duvar sayısı sıfırsa hata verir.
                if (wallCount == 0)
                {
                    // BoundedBy > Balkonun duvar eksikliği kontrolü yapılır.
                    output.OutputError(GeneralErrors.NotFoundMessage("WallSurface"), GeneralUtilities.AddIDText(extraction.Balcony));
                }
                
                // Yüzeyler geçerliyken taban sayısı 1 olmalıdır.
                if (floorCount != 1)
                {
                    // BoundedBy > Balkonun taban sayısının beklenen değerde olmaması kontrolü yapılır.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FloorCountCheck", floorCount.ToString()), GeneralUtilities.AddIDText(extraction.Balcony));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // An exception thrown for one balcony ends this loop, so later balconies are not
            // checked in that call.
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                this.Validate(extraction.BalconyExtractions[i], output);
            }
        }
    }
}
