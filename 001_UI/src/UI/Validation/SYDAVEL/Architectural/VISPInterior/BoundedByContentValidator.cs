/*
 * Checks that every surface bounding a room installation is an interior wall, ceiling or floor
 * surface. Any other type is reported as an error against the installation's ID text. The
 * CityModelExtraction overload forwards each interior extraction to the per-installation overload,
 * which walks the boundedBy list.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class BoundedByContentValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByContent";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            int wall = 0, ceiling = 0, floor = 0;
            // A missing boundedBy list or element collection is not reported here;
            // BoundedBysValidator reports that, and this check only judges the types of surfaces
            // that exist.
            if (extraction.RoomInstallation.BoundedBys != null && extraction.RoomInstallation.BoundedBys.Elements != null)
            {
                var elements = extraction.RoomInstallation.BoundedBys.Elements;
                for (int i = 0; i < elements.Count; i++)
                {
                    // Empty wrappers are skipped without an error.
                    if (elements[i] == null || elements[i].Element == null)
                        continue;
                    if (elements[i].Element is Gml.CeilingSurface)
                    {
                        ceiling++;
                    }
                    else if (elements[i].Element is Gml.InteriorWallSurface)
                    {
                        wall++;
                    }
                    else if (elements[i].Element is Gml.FloorSurface)
                    {
                        floor++;
                    }
                    else
                    {
                        // Any other type, for example a RoofSurface, produces
                        // LK_InvalidSurfaceType with the element's GML local name and the three
                        // accepted type names. The loop keeps going, so every offending surface
                        // gets its own error.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType",
                            elements[i].Element.GmlLocalName, "InteriorWallSurface, CeilingSurface and FloorSurface"), extraction.RoomInstallation.AddIDText());
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }
    }
}
