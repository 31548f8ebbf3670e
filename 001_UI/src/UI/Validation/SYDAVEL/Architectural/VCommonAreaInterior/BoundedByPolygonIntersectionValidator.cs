/*
 * Runs the polygon intersection check from GeneralUtilities on each boundary surface of every
 * common-area installation, leaving roof surfaces out. The model-level overload passes each
 * common-area interior extraction to the per-installation overload. That overload silently skips a
 * missing boundedBy list and null entries.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class BoundedByPolygonIntersectionValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.CommonAreaInstallation.BoundedBys != null && extraction.CommonAreaInstallation.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> bounds = extraction.CommonAreaInstallation.BoundedBys.Elements;

                for (int i = 0; i < bounds.Count; i++)
                {
                    if (bounds[i] == null || bounds[i].Element == null)
                        continue;

                    // Roof surfaces are excluded from the intersection check. Every other non-null
                    // surface kind is passed on, including kinds that BoundedByContentValidator
                    // would reject.
                    if (bounds[i].Element is RoofSurface)
                        continue;

                    // Only the surface and the output are passed, so unlike the sibling checks the
                    // installation's ID text does not go along with this call.
                    GeneralUtilities.CheckIntersectionPolygons(bounds[i].Element, output);
                }
            }
        }

        public string Name => "boundedByPolygonIntersection";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
