/*
 * Checks the IDs of the boundary surfaces of every building installation and delegates the polygon
 * and linear-ring ID rules to the shared surface controls. The city-model overload runs the
 * per-installation check for each installation extraction in list order. Each surface that is
 * present goes first to the polygon check and then to the linear-ring check on its LoD2
 * multi-surface. Any message carries the installation's ID text.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class BoundedBysIDValidator : Core.IValidator<BuildingInstallationExtraction>, Core.IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "boundedByIDs"; }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingInstallation.BoundedBys == null || extraction.BuildingInstallation.BoundedBys.Elements == null)
                return;

            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.BuildingInstallation.BoundedBys.Elements;
            for (int i = 0; i < boundedBys.Count; i++)
            {
                // Empty property entries and entries without a surface are skipped rather than
                // reported, so they produce no ID messages.
                if (boundedBys[i] == null || boundedBys[i].Element == null)
                    continue;

                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.BuildingInstallation),
                                                        boundedBys[i].Element,
                                                        output);

                // Only the surface's LoD2 multi-surface geometry is passed here, not the surface
                // itself, and the installation's ID text goes last in this call's argument order.
                GeneralSurfaceControls.LinearRingIDControl(boundedBys[i].Element.Lod2MultiSurface.Element,
                                                            output,
                                                            GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingInstallationExtractions.Count; i++)
                Validate(extraction.BuildingInstallationExtractions[i], output);
        }
    }
}
