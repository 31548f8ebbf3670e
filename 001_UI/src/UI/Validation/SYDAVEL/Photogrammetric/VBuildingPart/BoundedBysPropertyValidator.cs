/*
 * Checks the boundedBy property of building parts against the bounds of the city model. The
 * city-model overload first stores the model's envelope in a field and then validates each part,
 * so the geometry checks depend on that order. A missing boundedBy is reported for each part. Each
 * boundary surface needs LOD2 multi-surface geometry whose members are polygons lying inside the
 * envelope and carrying no SRS name of their own. A success message is written only when none of
 * the flagged errors occurred.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class BoundedBysPropertyValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// This field is set by the city-model overload and kept between calls. While it is null,
        /// the per-part overload only checks that boundedBy exists.
        /// </summary>
        private Gml.Envelope envelope;

        public string Name => "boundedBy";

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // This flag is raised by every error except the polygon SRS-name error, and it alone
            // decides whether success is reported.
            bool hasError = false;
            // A missing boundedBy is reported, and all further checks are skipped.
            if (extraction.BuildingPart.BoundedBys == null || extraction.BuildingPart.BoundedBys.Elements == null)
            {
                hasError = true;
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else if (envelope != null)
            {
                // This branch runs only once the envelope is known, meaning after the city-model
                // overload has run.
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = extraction.BuildingPart.BoundedBys.Elements;

                for (int i = 0; i < boundarySurfaces.Count; i++)
                {
                    // Empty elements are skipped without an error.
                    if (boundarySurfaces[i].Element == null)
                        continue;

                    else if (boundarySurfaces[i].Element.Lod2MultiSurface == null || boundarySurfaces[i].Element.Lod2MultiSurface.Element == null)
                    {
                        hasError = true;
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod2MSNotFoundInBoundarySurface",
                            boundarySurfaces[i].Element.GmlLocalName), GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }

                    else
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = boundarySurfaces[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            // A member that is not a polygon is reported, and the loop moves on.
                            // The envelope and SRS checks below need a polygon, and the cast
                            // further down would yield null.
                            if (!(surfaceMembers[j].Element is Polygon))
                            {
                                hasError = true;
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"),
                                GeneralUtilities.AddIDText(extraction.BuildingPart));
                                continue;
                            }

                            // The envelope error names the member by its ID value.
                            if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[j].Element, envelope))
                            {
                                hasError = true;
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[j].Element.Id.Value),
                                GeneralUtilities.AddIDText(extraction.BuildingPart));
                            }
                            // This cast always succeeds here, because non-polygons were skipped
                            // above.
                            Polygon polygon = surfaceMembers[j].Element as Polygon;
                            if (polygon.SrsName.HasValue)
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonHasSrsError"),
                                GeneralUtilities.AddIDText(extraction.BuildingPart));
                            }
                        }
                    }



                }


            }
            // Success is written once per part, and only if the flag stayed false.
            if (!hasError)
            {
                output.OutputSuccess();
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // The envelope must be stored before the loop, since each per-part call reads it from
            // the field.
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }
    }
}
