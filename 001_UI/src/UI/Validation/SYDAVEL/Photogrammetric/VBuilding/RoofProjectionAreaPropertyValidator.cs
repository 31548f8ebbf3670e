/*
 * Checks a building's roof projection area attribute and compares it with the area computed from
 * its Lod0RoofEdge geometry. The attribute must be present, single and positive. Only then is the
 * area of each surface in the roof edge multisurface added up through
 * GeoCalculations.CalculateAreaOfPolygon, and the total compared with the attribute. The
 * city-model overload only forwards its building.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class RoofProjectionAreaPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "roofProjectionArea";

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.RoofProjectionArea == null)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            else
            {
                double roofProjectionArea = extraction.ProjectProperties.RoofProjectionArea[0];
                if (extraction.ProjectProperties.RoofProjectionArea.Length > 1)
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
                else if (roofProjectionArea <= 0 || double.IsNaN(roofProjectionArea))
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                else
                {
                    double totalArea = 0;
                    // Without roof edge geometry, the area comparison is skipped and no error is
                    // raised.
                    if (extraction.Building.Lod0RoofEdge != null && extraction.Building.Lod0RoofEdge.Element != null)
                    {
                        MultiSurface ms = extraction.Building.Lod0RoofEdge.Element;
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = ms.SurfaceMembers.Elements;
                        for (int i = 0; i < surfaceMembers.Count; i++)
                        {
                            // Each surface member's points come from GetPointsOfSurface, so the
                            // total is the sum of the polygon areas over all roof surfaces.
                            List<Point3D> roofPointList = GetPointsOfSurface(surfaceMembers[i].Element);
                            totalArea += GeoCalculations.CalculateAreaOfPolygon(roofPointList);
                        }
                        // Differences up to 0.1 are tolerated. An attribute of 120.0 against a
                        // computed 120.05 passes, but against 120.2 it fails, and both values go
                        // into the message.
                        if (Math.Abs(totalArea - roofProjectionArea) > 0.1)
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_RoofProjectionAreaAndRoofEdgeNotSuit", roofProjectionArea.ToString(), totalArea.ToString()), extraction.Building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
