/*
 * Checks whether a window that belongs to an independent section part overlaps a storey polygon
 * lying in roughly the same plane. From the window polygon's normal and centre, it picks the
 * storey polygon whose centre lies within 0.5 of the window plane and whose normal is most
 * parallel to the window's. It projects both polygons onto a 2D frame built from the window and
 * reports an error when their intersection area exceeds 0.5. The city-model overload skips windows
 * whose DoGeometricValidations flag is false.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using NetTopologySuite.Utilities;
using NetTopologySuite.Triangulate;
using NetTopologySuite.Noding;
using NetTopologySuite.Geometries;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class StoreySuitabilityValidator : IValidator<WindowExtraction>
    {
        public string Name => "Window-Storey suitability";

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            // A window whose parent is not an independent section part has no storey to compare
            // with, so it is skipped.
            if (!(extraction.Parent is IndependentSectionPartExtraction))
                return; 

            StoreyExtraction storeyExtraction = (extraction.Parent as IndependentSectionPartExtraction).StoreyExtraction;
            if(storeyExtraction != null && storeyExtraction.Storey != null && storeyExtraction.Storey.Geometry != null && storeyExtraction.Storey.Geometry.Element != null)
            {
                Nullable<Point3D> normal = extraction.Polygon.CalculateNormal();
                // A window polygon that yields no normal or no centre ends the check without
                // output.
                if (normal == null)
                    return;
                Nullable<Point3D> center = extraction.Polygon.CalculateCenter();
                if (center == null)
                    return;
                var storeyMultiSurface = (storeyExtraction.Storey.Geometry.Element as MultiSurface);
                List<Gml.Polygon> storeyPolygons;
                if (storeyMultiSurface.GetGmlPolygonsOfMultiSurface(out storeyPolygons))
                {
                    // The search starts from the first storey polygon with a score of 0. If no
                    // polygon passes the filters, or every candidate has a zero dot product, that
                    // first polygon is still used for the overlap test.
                    double maxDot = 0;
                    Gml.Polygon projectedPoly = storeyPolygons[0];

                    for (int i = 0; i < storeyPolygons.Count; i++) // parallel polygonu belirlemeyi sağlayan for
                    {
                        Nullable<Point3D> polygonCenter = storeyPolygons[i].CalculateCenter();
                        if (polygonCenter == null)
                            continue;
                        // The dot product of the centre offset with the window normal measures
                        // distance from the window plane along the normal, in the normal's length
                        // units. For example, an offset of (0,0,0.8) with normal (0,0,1) gives
                        // 0.8, which is above 0.5, so that polygon is skipped.
                        if (Math.Abs(Point3D.Dot((Point3D)polygonCenter - (Point3D)center, (Point3D)normal)) > 0.5)
                            continue;
                        Nullable<Point3D> polygonNormal = storeyPolygons[i].CalculateNormal();
                        if (polygonNormal != null)
                        {
                            // The absolute value counts opposite-facing normals as parallel.
                            // Normals (0,0,1) and (0,0,-1) give 1, and perpendicular ones give 0.
                            double dot = Math.Abs(Point3D.Dot((Point3D)polygonNormal, (Point3D)normal));
                            if (dot > maxDot)
                            {
                                maxDot = dot;
                                projectedPoly = storeyPolygons[i];
                            }
                        }
                    }

                    // creates a 2d space using the window polygon
                    Point3D[] space = extraction.Polygon.Create2DSpace();

                    // project single surface and parallel surface on the same 2d space
                    NetTopologySuite.Geometries.Polygon ntsProjectedPoly = projectedPoly.Get2DSpaceProjectedNTSPolygon(space); // birazdan diğer polygonla da intersectionını alacağız
                    NetTopologySuite.Geometries.Polygon ntsSinglePoly = extraction.Polygon.Get2DSpaceProjectedNTSPolygon(space);

                    // Overlaps measured in the window's 2D frame are tolerated up to an area of
                    // 0.5, so only larger overlaps are reported.
                    if (ntsProjectedPoly.Intersection(ntsSinglePoly).Area > 0.5)
                    {
                        output.OutputError("ZZZZZZZ", UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
                    }
                }
            }

        }
     
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
            {
                // Windows flagged by OwnerSurfaceTypeValidator as not placed in a wall skip this
                // geometric check.
                if(extraction.WindowExtractions[i].DoGeometricValidations)
                    Validate(extraction.WindowExtractions[i], output);
            }
        }
     
    }
}
