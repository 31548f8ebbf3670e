/*
 * Checks a building's boundary surfaces. It first reports a missing boundedBy list. Once a model
 * envelope is known, it checks that each boundary surface carries an LoD2 multi-surface whose
 * members are polygons lying inside that envelope with no SRS name of their own. The
 * CityModelExtraction overload stores the model's boundedBy envelope in a field and then runs the
 * building overload, so the envelope checks rely on that overload being the entry point.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class BoundedBysPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedBy";

        /// <summary>
        /// Assigned only by the CityModelExtraction overload; while it is null, every per-surface
        /// check below is skipped.
        /// </summary>
        private Envelope envelope;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;
            if (building.BoundedBys == null || building.BoundedBys.Elements == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(building));
            }
            else if (envelope != null)
            {
                var elements = building.BoundedBys.Elements;
                for (int i = 0; i < elements.Count; i++)
                {
                    // Empty boundary entries are passed over without any message.
                    if (elements[i].Element == null) continue;
                    if (elements[i].Element.Lod2MultiSurface == null || elements[i].Element.Lod2MultiSurface.Element == null)
                    {
                        // The message names the boundary surface by its GML local name, so the
                        // user can tell which surface type lacks geometry.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod2MSNotFoundInBoundarySurface", elements[i].Element.GmlLocalName), GeneralUtilities.AddIDText(building));
                    }
                    else
                    {
                        var surfaceMembers = elements[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            // A non-polygon member gets one error, and the continue skips its
                            // envelope and SRS checks, so the cast further down only ever sees a
                            // polygon.
                            if (!(surfaceMembers[j].Element is Polygon))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), GeneralUtilities.AddIDText(building));
                                continue;
                            }

                            if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[j].Element, envelope))
                            {
                                // The envelope error names the offending surface by its id.
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[j].Element.Id.Value), GeneralUtilities.AddIDText(building));
                            }
                            Polygon polygon = surfaceMembers[j].Element as Polygon;
                            // Polygons may not carry their own srsName; any value at all is
                            // reported.
                            if (polygon.SrsName.HasValue)
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonHasSrsError"), GeneralUtilities.AddIDText(building));
                            }
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            envelope = extraction.Model.BoundedBy.Element;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
