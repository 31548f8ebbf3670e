/*
 * Checks that every boundary surface listed under a common-area installation's boundedBy is a
 * ceiling, interior wall or floor surface, and reports any other kind against the installation's
 * ID. The model-level overload runs the same check on each common-area interior extraction in
 * turn, and all of them share one output.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class BoundedByContentValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            int ceilingSurfaceCount = 0;
            int interiorWallSurfaceCount = 0;
            int floorSurfaceCount = 0;

            // A missing boundedBy list raises no error here; it just leaves nothing to check.
            if (extraction.CommonAreaInstallation.BoundedBys != null && extraction.CommonAreaInstallation.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.CommonAreaInstallation.BoundedBys.Elements;

                for (int i = 0; i < boundedBys.Count; i++)
                {
                    // Null entries and entries without an inner element are skipped silently here;
                    // BoundedBysValidator is the check that reports them.
                    if (boundedBys[i] == null || boundedBys[i].Element == null)
                        continue;

                    if (boundedBys[i].Element is CeilingSurface)
                    {
                        ceilingSurfaceCount++;
                    }
                    else if (boundedBys[i].Element is InteriorWallSurface)
                    {
                        interiorWallSurfaceCount++;
                    }
                    else if (boundedBys[i].Element is FloorSurface)
                    {
                        floorSurfaceCount++;
                    }
                    else
                    {
                        // Any other surface kind raises one error per entry, naming its GML local
                        // name and the three accepted kinds, and the loop then moves on to the
                        // next entry.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", boundedBys[i].Element.GmlLocalName, "InteriorWallSurface, CeilingSurface and FloorSurface"), extraction.CommonAreaInstallation.AddIDText());
                    }
                }
            }
        }

        public string Name => "boundedByContent";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Runs the per-installation check on every extraction in list order.
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
