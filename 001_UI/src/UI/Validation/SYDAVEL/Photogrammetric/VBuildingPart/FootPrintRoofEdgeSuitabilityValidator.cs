/*
 * Compares the LOD0 footprint of each building part with its LOD0 roof edge. Each multi-surface is
 * merged into one 2D geometry in the X–Z plane, and the two merged shapes must match in area,
 * envelope height and envelope width within 0.0001. The city-model overload stores the EPSG code
 * string in a field before validating the parts. A part is skipped silently if either geometry is
 * missing or the stored code does not parse as an integer.
 */
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class FootPrintRoofEdgeSuitabilityValidator
        : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "FootPrintRoofEdgeSuitability";

        private int Epsg;
        private string EPSGCode;
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // Any missing input ends the check for this part without output.
            if (!CheckAndLoadVariables(extraction.BuildingPart))
            {
                return;
            }

            // Each merged geometry is built from the exterior rings only, so holes take no part in
            // the comparison.
            Geometry footPrintPolygon = GetMergedPolygon(extraction.BuildingPart.Lod0FootPrint.Element);
            Geometry roofEdgePolygon = GetMergedPolygon(extraction.BuildingPart.Lod0RoofEdge.Element);

            // Any one of the three differences going above the tolerance produces an error. For
            // example, areas of 100.0 and 100.00005 differ by 0.00005, which passes, but envelope
            // widths of 10.0 and 10.001 fail.
            if ((Math.Abs(roofEdgePolygon.Area - footPrintPolygon.Area) > 0.0001
                || Math.Abs(roofEdgePolygon.EnvelopeInternal.Height - footPrintPolygon.EnvelopeInternal.Height) > 0.0001)
                || Math.Abs(roofEdgePolygon.EnvelopeInternal.Width - footPrintPolygon.EnvelopeInternal.Width) > 0.0001)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintRoofEdgeError"),
                    GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
        }

        /// <summary>
        /// Each member is read as a polygon's exterior ring, projected to X and Z, and the results
        /// are merged with a cascaded union. Overlapping or adjacent faces therefore become one
        /// outline.
        /// </summary>
        private Geometry GetMergedPolygon(Gml.MultiSurface ms)
        {
            List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaces = ms.SurfaceMembers.Elements;

            List<NetTopologySuite.Geometries.Polygon> polygons = new List<NetTopologySuite.Geometries.Polygon>();

            for (int i = 0; i < surfaces.Count; i++)
            {
                List<Coordinate> polygonCoordinates = new List<Coordinate>();
                var points = (surfaces[i].Element as Gml.Polygon).Exterior.Element.Points.Elements;
                for (int j = 0; j < points.Count; j++)
                {
                    // Y is dropped here, as in the other photogrammetric checks that treat it as
                    // height.
                    polygonCoordinates.Add(new Coordinate(points[j].Element.Pos.Value.X, points[j].Element.Pos.Value.Z));
                }
                polygons.Add(new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(polygonCoordinates.ToArray())));

            }

            // The cascaded union merges all faces at once rather than pair by pair.
            var cascadedPolygonUnion = new CascadedPolygonUnion(polygons.ToArray());


            return cascadedPolygonUnion.Union();
        }


        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // The code must be stored before the loop, because every per-part call parses this
            // field.
            EPSGCode = extraction.PhotoUIInformations.EPSGCode;
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false when the footprint or the roof edge is absent or empty, or when the stored
        /// EPSG code is not an integer. The parsed value is written to the Epsg field.
        /// </summary>
        private bool CheckAndLoadVariables(Gml.BuildingPart buildingPart)
        {
            if (buildingPart.Lod0FootPrint == null || buildingPart.Lod0FootPrint.Element == null)
            {
                return false;
            }

            if (buildingPart.Lod0RoofEdge == null || buildingPart.Lod0RoofEdge.Element == null)
            {
                return false;
            }
            // A null code string makes TryParse return false, so the part is skipped.
            if (!int.TryParse(EPSGCode, out Epsg))
            {
                return false;
            }
            return true;
        }
    }
}
