/*
 * Checks the name of every boundary surface of each common-area installation through the shared
 * surface-name control. The model-level overload visits each common-area interior extraction. The
 * per-installation overload hands each non-null surface to the control along with the
 * installation's ID text, and a missing boundedBy list or null entries raise no error here.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class BoundedBysNamesValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.CommonAreaInstallation.BoundedBys != null && extraction.CommonAreaInstallation.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.CommonAreaInstallation.BoundedBys.Elements;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i] == null || boundedBys[i].Element == null)
                        continue;

                    // There is one call per list entry, so a surface that appears twice is checked
                    // and reported twice.
                    GeneralSurfaceControls.ControlSurfaceName(boundedBys[i].Element, output, extraction.CommonAreaInstallation.AddIDText());
                }
            }
        }

        public string Name => "boundedByNames";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
