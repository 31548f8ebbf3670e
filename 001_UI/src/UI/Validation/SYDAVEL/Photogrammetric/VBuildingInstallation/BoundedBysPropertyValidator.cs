/*
 * Checks each building installation's boundedBy surfaces. Every boundary surface must carry an
 * Lod2MultiSurface whose members are polygons lying inside the city model's envelope, and a
 * polygon must not declare its own SrsName. The CityModelExtraction overload stores the model's
 * envelope in a field and then validates each installation in list order, so the per-installation
 * overload relies on that field being set first. One success is written per installation when its
 * errored flag is still false at the end.
 */
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class BoundedBysPropertyValidator :  IValidator<BuildingInstallationExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// This field keeps its value between calls, so a direct call to the per-installation
        /// overload uses whatever envelope the last city model run left here.
        /// </summary>
        private Gml.Envelope envelope;      // contains City Model BoundedBy property

        public string Name
        {
            get
            {
                return "boundedByNames";
            }
        }
        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            // Set by the missing-BoundedBys, missing-Lod2MultiSurface, non-polygon and envelope
            // branches. When it is still false at the end, a single success is written.
            bool errored = false;
            if (extraction.BuildingInstallation.BoundedBys == null || extraction.BuildingInstallation.BoundedBys.Elements == null)
            {
                errored = true;
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else
            {
                // With no envelope the whole surface walk is skipped, so an installation that has
                // BoundedBys is reported as a success without any surface checks.
                if (this.envelope != null)
                {
                    List<Gml.SingleInnerClassNodeProperty<Gml.AbstractBoundarySurface>> boundedByMsList = extraction.BuildingInstallation.BoundedBys.Elements;
                    for (int i = 0; i < boundedByMsList.Count; i++)
                    {

                        if (boundedByMsList[i].Element == null)
                        {
                            // Boşsa bu durumu GmlUtils.GmlObjectModelValidator içinde kontrol ediyoruz.
                        }
                        else
                        {
                            // Both the property wrapper and its element must exist before
                            // SurfaceMembers can be read in the else branch.
                            if (boundedByMsList[i].Element.Lod2MultiSurface == null || boundedByMsList[i].Element.Lod2MultiSurface.Element == null)
                            {
                                errored = true;
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod2MSNotFoundInBoundarySurface", boundedByMsList[i].Element.GmlLocalName), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                            }
                            else
                            {
                                List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaces = boundedByMsList[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                                for (int j = 0; j < surfaces.Count; j++)
                                {
                                    // Each member that is not a Gml.Polygon yields its own error
                                    // and is left out of the envelope and SrsName checks.
                                    if (surfaces[j].Element as Gml.Polygon == null)
                                    {
                                        errored = true;
                                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                                    }
                                    else
                                    {
                                        // BoundedBy/Envelope içinde olup olmadığı kontrolü yapılıyor.
                                        if (!UI.Validation.Utility.GeneralUtilities.IsSurfaceInEnvelope(surfaces[j].Element, this.envelope))
                                        {
                                            errored = true;
                                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaces[j].Element.Id.Value), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                                        }

                                        // The cast cannot give null here because the enclosing
                                        // branch already excluded non-polygons.
                                        Gml.Polygon polygon = surfaces[j].Element as Gml.Polygon;
                                        // A polygon with its own SrsName is reported even when it
                                        // lies inside the envelope. This report does not set the
                                        // errored flag.
                                        if (polygon.SrsName.HasValue)
                                        {
                                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonHasSrsError"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!errored)
            {
                output.OutputSuccess();
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // BoundedBy.Element is assigned even when it is null, which leaves the
            // per-installation overload running only the BoundedBys presence check.
            this.envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.BuildingInstallationExtractions.Count; i++)
            {
                this.Validate(extraction.BuildingInstallationExtractions[i], output);
            }
        }
    }
}
