/*
 * Compares each building part's measured height with the highest Y coordinate found in its roof
 * and outer floor surfaces, including those of its outer building installations. Before the
 * comparison it checks that the height exists and has a unit of measure, and that the unit is
 * metres. The local flag isSuccess is set whenever an error is reported. A single success message
 * is written only if the flag stayed false. The city-model overload runs the per-part check for
 * every building part extraction.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class MeasuredHeightPropertyValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "bldg:measuredHeight"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // Despite its name, true here means at least one error has been reported for this
            // part, and it suppresses the final success message.
            bool isSuccess = false;

            // A missing height ends the checks for this part, so the unit and geometry comparison
            // in the else branch is skipped.
            if ((extraction.BuildingPart.MeasuredHeight == null) ||
                (extraction.BuildingPart.MeasuredHeight.Value == null))
            {
                isSuccess = true;
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name),
                                   GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else
            {
                // Unit errors do not stop the method, and the geometric comparison below still
                // runs on the numeric value.
                if (String.IsNullOrEmpty(extraction.BuildingPart.MeasuredHeight.Value.Uom))
                {
                    isSuccess = true;
                    output.OutputError(GeneralErrors.NotFoundMessage("measuredHeight Uom"),
                                       GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
                else if (!extraction.BuildingPart.MeasuredHeight.Value.Uom.Trim().ToLower().Equals("m"))
                {
                    isSuccess = true;
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MeasuredHeightUomError"),
                                       GeneralUtilities.AddIDText(extraction.BuildingPart));
                }

                double measuredHeight = extraction.BuildingPart.MeasuredHeight.Value.Value;
                // A NaN height returns at once, so neither the geometric comparison nor the
                // success message runs, even if no other error was reported.
                if (Double.IsNaN(measuredHeight))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(this.Name),
                                      GeneralUtilities.AddIDText(extraction.BuildingPart));
                    return;
                }

                if ((extraction.BuildingPart.BoundedBys != null) && (extraction.BuildingPart.BoundedBys.Elements != null))
                {
                    List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.BuildingPart.BoundedBys.Elements;
                    // It starts at double.MinValue so the first point found replaces it. If no
                    // roof or outer-floor point is found, it stays there, the difference below
                    // exceeds the tolerance, and an error is reported.
                    double maxY = double.MinValue;

                    for (int i = 0; i < boundedBys.Count; i++)
                    {

                        // Only roof and outer-floor surfaces contribute, and wall and ground
                        // surfaces are ignored.
                        if ((boundedBys[i].Element is RoofSurface) || (boundedBys[i].Element is OuterFloorSurface))
                        {
                            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;

                            for (int j = 0; j < surfaces.Count; j++)
                            {
                                List<Point3D> points = GeneralUtilities.GetPointsOfSurface(surfaces[j].Element);
                                for (int b = 0; b < points.Count; b++)
                                {
                                    if (maxY < points[b].Y)
                                        maxY = points[b].Y;
                                }
                            }
                        }
                    }

                    // Installations attached to the part also count, so a roof-like surface of an
                    // installation that sits higher than the part's roof raises maxY.
                    if (extraction.BuildingPart.OuterBuildingInstallations != null &&
                        extraction.BuildingPart.OuterBuildingInstallations.Elements != null &&
                        extraction.BuildingPart.OuterBuildingInstallations.Elements.Count > 0)
                    {
                        var buildingInstalltions = extraction.BuildingPart.OuterBuildingInstallations.Elements;
                        for (int i = 0; i < buildingInstalltions.Count; i++)
                        {
                                // Incomplete installation entries are skipped instead of reported.
                                if(buildingInstalltions[i] == null || buildingInstalltions[i].Element == null ||
                                    buildingInstalltions[i].Element.BoundedBys == null ||
                                    buildingInstalltions[i].Element.BoundedBys.Elements == null)
                                    continue;

                            // The boundedBys variable is reused for each installation's surfaces,
                            // because the part's own list has already been fully scanned above.
                            boundedBys = buildingInstalltions[i].Element.BoundedBys.Elements;
                            for (int j = 0; j < boundedBys.Count; j++)
                            {
                                if (boundedBys[j].Element is RoofSurface ||
                                    boundedBys[j].Element is OuterFloorSurface)
                                {
                                    var multiSurfaces = boundedBys[j].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                                    for (int k = 0; k < multiSurfaces.Count; k++)
                                    {
                                        List<Point3D> points = GeneralUtilities.GetPointsOfSurface(multiSurfaces[k].Element);
                                        for (int a = 0; a < points.Count; a++)
                                        {
                                            if (maxY < points[a].Y)
                                                maxY = points[a].Y;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The tolerance is 0.05 in the height's units. With a measured height of 12.30
                    // and a highest Y of 12.34, the difference of 0.04 passes. A highest Y of
                    // 12.36 gives 0.06 and is reported with both values.
                    if (Math.Abs(maxY - measuredHeight) > 0.05)
                    {
                        isSuccess = true;
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MeasuredHeightNotMatchGeometricData", measuredHeight.ToString(), maxY.ToString()),
                                           GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                }
            }

            // Success is reported once per part, and only when no error was written for it.
            if (!isSuccess)
                output.OutputSuccess();
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
                this.Validate(extraction.BuildingPartExtractions[i], output);
        }
    }
}
