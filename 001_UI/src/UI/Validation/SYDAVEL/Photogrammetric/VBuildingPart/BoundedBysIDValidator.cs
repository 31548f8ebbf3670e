/*
 * Runs the shared polygon-ID and linear-ring-ID controls on the boundary surfaces of each building
 * part. Both controls write their findings straight to the output, tagged with the part's ID text.
 * A part with no boundedBy list is skipped without any message, and the city-model overload
 * applies the per-part check to every part in turn.
 */
using Gml;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class BoundedBysIDValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByIDs";

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {

            // A missing boundedBy is not reported here and simply ends the check for this part.
            if (extraction.BuildingPart.BoundedBys == null || extraction.BuildingPart.BoundedBys.Elements == null)
                return;

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = extraction.BuildingPart.BoundedBys.Elements;
            for (int i = 0; i < boundarySurfaces.Count; i++)
            {
                // Null properties and empty elements are skipped so that the two controls below
                // only receive real surfaces.
                if (boundarySurfaces[i] == null || boundarySurfaces[i].Element == null)
                    continue;
                // The polygon-ID control takes the whole boundary surface. The linear-ring control
                // takes that surface's LOD2 multi-surface geometry.
                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.BuildingPart), boundarySurfaces[i].Element, output);
                GeneralSurfaceControls.LinearRingIDControl(boundarySurfaces[i].Element.Lod2MultiSurface.Element,
                                                           output, GeneralUtilities.AddIDText(extraction.BuildingPart));

            }
        }

        /// <summary>
        /// No state is shared across parts, so the order of the parts only affects the order of the
        /// messages.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }
    }
}
