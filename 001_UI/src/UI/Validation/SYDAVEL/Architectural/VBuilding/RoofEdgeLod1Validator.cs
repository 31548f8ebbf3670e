/*
 * Compares the height of a building's LOD0 roof edge with the highest point of its LOD1 solid, and
 * reports an error when the two differ by more than 0.01. CheckAndLoadVariables reads both heights
 * into fields. It returns false whenever a needed part of either geometry is missing or of another
 * type, and in that case Validate reports nothing. The CityModelExtraction overload simply
 * forwards the building extraction.
 */
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using Gml;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;
using UI.Localization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// RoofEdge - LOD1 Solid uyum kontrolü
    /// </summary>


    public sealed class RoofEdgeLod1Validator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        // ATTRIBUTES
        private double roofEdgeY;
        /// <summary>
        /// This field is raised point by point in CheckAndLoadVariables and never lowered there,
        /// and it starts at 0. A solid whose points all lie below zero therefore leaves it at 0.
        /// </summary>
        private double lod1MaxY = 0;




        /// <summary>
        /// Validator name.
        /// </summary>
        public string Name { get { return "roofEdgeLod1"; } }

        /// <summary>
        /// Validate extraction and report outputs.
        /// </summary>
        /// <param name="extraction">The extraction to be validated.</param>
        /// <param name="output">The output to be reported.</param>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {

            // All structural problems are silent here: a false return skips the comparison without
            // producing any output.
            if (CheckAndLoadVariables(extraction.Building))
            {
                // For example, a roof edge at 12.005 against a solid top of 12.0 differs by 0.005
                // and passes, while 12.02 differs by 0.02 and is reported.
                if (Math.Abs(roofEdgeY - lod1MaxY) > 0.01)
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_RoofEdgeLod1Suit"),
                        GeneralUtilities.AddIDText(extraction.Building)
                        );
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }

        /// <summary>
        /// The roof edge is read before the LOD1 checks, so roofEdgeY may already be updated when a
        /// later LOD1 check returns false.
        /// </summary>
        private bool CheckAndLoadVariables(Building building)
        {
            if (building.Lod0RoofEdge == null ||
                building.Lod0RoofEdge.Element == null)
            {
                return false;
            }
            if (building.Lod0RoofEdge.Element.SurfaceMembers == null ||
               building.Lod0RoofEdge.Element.SurfaceMembers.Elements == null)
            {
                return false;
            }

            List<SingleInnerClassNodeProperty<AbstractSurface>> lod0RoofEdgePolygons = building.Lod0RoofEdge.Element.SurfaceMembers.Elements;
            if (lod0RoofEdgePolygons.Count == 0 || !(lod0RoofEdgePolygons[0].Element is Polygon))
            {
                return false;
            }
            List<Point3D> roofEdgePoints = GeneralUtilities.GetPointsOfSurface(lod0RoofEdgePolygons[0].Element as Polygon);
            if (roofEdgePoints.Count == 0)
            {
                return false;
            }
            // Only the first point of the first roof-edge polygon supplies the roof edge height.
            roofEdgeY = roofEdgePoints[0].Y;

            if (building.Lod1Solid == null ||
                building.Lod1Solid.Element == null)
            {
                return false;
            }
            if (!(building.Lod1Solid.Element is CompositeSolid))
            {
                return false;
            }
            CompositeSolid lod1CompositeSolid = building.Lod1Solid.Element as CompositeSolid;

            if (lod1CompositeSolid.SolidMembers == null ||
                lod1CompositeSolid.SolidMembers.Elements == null)
            {
                return false;

            }
            List<SingleInnerClassNodeProperty<AbstractSolid>> lod1compositeSolids = lod1CompositeSolid.SolidMembers.Elements;

            // The maximum is taken over every point of every polygon in every solid member, unlike
            // the single point used for the roof edge.
            for (int i = 0; i < lod1compositeSolids.Count; i++)
            {
                if ((lod1compositeSolids[i].Element as Solid).Exterior.Element is Gml.CompositeSurface)

                {
                    CompositeSurface compositeSurface = (lod1compositeSolids[i].Element as Solid).Exterior.Element as CompositeSurface;

                    for (int j = 0; j < compositeSurface.SurfaceMembers.Elements.Count; j++)
                    {
                        // Non-polygon surface members are skipped and do not affect the maximum.
                        if (compositeSurface.SurfaceMembers.Elements[j].Element is Polygon)
                        {
                            Polygon polygonEle = compositeSurface.SurfaceMembers.Elements[j].Element as Polygon;
                            List<Point3D> points = GeneralUtilities.GetPointsOfSurface(polygonEle);

                            for (int k = 0; k < points.Count; k++)
                            {
                                if (lod1MaxY < points[k].Y)
                                {
                                    lod1MaxY = points[k].Y;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A single member whose exterior is not a CompositeSurface aborts the whole
                    // comparison, even if earlier members have already raised lod1MaxY.
                    return false;
                }
            }

            return true;

        }
    }
}
