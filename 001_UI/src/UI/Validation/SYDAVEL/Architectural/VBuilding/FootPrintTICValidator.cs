/*
 * Checks a building's LOD2 terrain intersection curves against its LOD0 footprint and its storey
 * geometry, treating Y as the height axis and projecting points onto the X/Z plane for the area
 * tests. The CityModelExtraction overload stores the storeys in a field and then runs the full
 * check, adding the footprint-coverage check only for Continuity projects. CheckAndLoadVariables
 * must succeed before any helper runs, because it caches the intersection curves that GetTIC and
 * GetMaxHeightOfTIC read. A failing check writes a localized error tagged with the building's ID.
 * Missing intersection curves, storeys or footprint end a check early without output.
 */
using Gml;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;
using Coordinate = NetTopologySuite.Geometries.Coordinate;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Implements both the building-level and the city-model-level validator interfaces; the
    /// building-level entry points depend on state that the city-model entry point sets.
    /// </summary>
    public sealed class FootPrintTICValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Storeys of the current city model, assigned by Validate(CityModelExtraction); it must be
        /// set before either building-level method runs, because CheckAndLoadVariables reads its
        /// Count.
        /// </summary>
        private List<StoreyExtraction> storeyExtractions;

        public string Name
        {
            get
            {
                return "footPrintTIC";
            }
        }

        /// <summary>
        /// Curve members of the building's LOD2 terrain intersection, cached by
        /// CheckAndLoadVariables and read by GetTIC and GetMaxHeightOfTIC.
        /// </summary>
        private List<SingleInnerClassNodeProperty<AbstractCurve>> curveMembers;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (CheckAndLoadVariables(extraction.Building))
            {
                double maxHeightOfTIC = GetMaxHeightOfTIC();
                // A maximum of 0 means no intersection point lies above Y = 0, because
                // GetMaxHeightOfTIC starts from 0; that case skips the check.
                if (maxHeightOfTIC == 0)
                    return;

                double[] storyHeights = GetStoreyHeights();
                if (storyHeights.Length == 0)
                    return;

                double floorHeight;
                // floorHeight receives the Y of the footprint's first exterior point.
                Polygon footPrint = GetFootPrint(extraction.Building, out floorHeight);
                if (footPrint == null)
                    return;

                double anotherDifferenceOfMaxHeight = double.MaxValue;
                int anotherDifferenceStoryOfMaxHeightIndex = -1;
                // Picks the storey whose lowest Y is nearest the highest intersection point:
                // storey heights 0, 3 and 6 with a maximum of 3.2 give differences 3.2, 0.2 and
                // 2.8, so index 1. Storeys without geometry carry double.MaxValue, whose
                // difference never beats the starting value, so when every storey is empty the
                // index stays -1.
                for (int i = 0; i < storyHeights.Length; i++)
                {
                    if (Math.Abs(storyHeights[i] - maxHeightOfTIC) < anotherDifferenceOfMaxHeight)
                    {
                        anotherDifferenceOfMaxHeight = Math.Abs(storyHeights[i] - maxHeightOfTIC);
                        anotherDifferenceStoryOfMaxHeightIndex = i;
                    }
                }

                if (anotherDifferenceStoryOfMaxHeightIndex == -1)
                    return;

                Polygon storeyPolygon = GetStoreyPolygon(anotherDifferenceStoryOfMaxHeightIndex);
                if (storeyPolygon != null)
                {
                    // The storey outline must lie within the footprint: if less than 99% of its
                    // area overlaps, for example 98 of 100 square units, an error is reported. A
                    // null storey polygon skips this test.
                    if (storeyPolygon.Intersection(footPrint).Area < storeyPolygon.Area * 0.99)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintTICArch"), extraction.Building.AddIDText());
                    }
                }
                // The highest intersection point must match the footprint's height to within
                // 0.001.
                if (Math.Abs(maxHeightOfTIC - floorHeight) > 0.001)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintTICArchHeight"), extraction.Building.AddIDText());
                }
            }
        }

        /// <summary>
        /// Applies the same early exits as Validate, then reports when the polygon formed by the
        /// intersection curves covers less than 99% of the footprint area; the storey heights only
        /// decide whether the check runs.
        /// </summary>
        public void ValidateLite(BuildingExtraction extraction, IValidationOutput output)
        {
            if (CheckAndLoadVariables(extraction.Building))
            {
                double maxHeightOfTIC = GetMaxHeightOfTIC();
                if (maxHeightOfTIC == 0)
                    return;

                double[] storyHeights = GetStoreyHeights();
                if (storyHeights.Length == 0)
                    return;

                double floorHeight;
                Polygon footPrint = GetFootPrint(extraction.Building, out floorHeight);
                if (footPrint == null)
                    return;

                Polygon ticPolygon = GetTIC(extraction.Building);
                if (ticPolygon.Intersection(footPrint).Area < footPrint.Area * 0.99)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintTICNotSuit"), extraction.Building.AddIDText());
                }
            }
        }

        /// <summary>
        /// Builds one storey's outline from its horizontal faces only, those whose exterior points
        /// all share the Y of the first point, projects them to X/Z and merges them with a cascaded
        /// union. The storey geometry is cast to MultiSurface and its exterior points are used as
        /// given, so they must already close each ring.
        /// </summary>
        private Polygon GetStoreyPolygon(int index)
        {
            MultiSurface multiSurface = storeyExtractions[index].Storey.Geometry.Element as MultiSurface;
            List<Polygon> storeyPolygons = new List<Polygon>();
            for (int i1 = 0; i1 < multiSurface.SurfaceMembers.Elements.Count; i1++)
            {
                if (multiSurface.SurfaceMembers.Elements[i1].Element is Gml.Polygon)
                {
                    Gml.Polygon polygon = multiSurface.SurfaceMembers.Elements[i1].Element as Gml.Polygon;
                    if (polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null)
                    {
                        List<SingleInnerClassNodeProperty<Gml.Point>> points = polygon.Exterior.Element.Points.Elements; ;
                        Coordinate[] coordinates = new Coordinate[points.Count];
                        double refYValue = points[0].Element.Pos.Value.Y;
                        bool validFeature = true;
                        for (int i2 = 0; i2 < points.Count; i2++)
                        {
                            // A face with any point off the first point's height is sloped or
                            // vertical and is dropped; its partly filled coordinate array is then
                            // not used.
                            if (points[i2].Element.Pos.Value.Y != refYValue)
                            {
                                validFeature = false;
                                break;
                            }
                            coordinates[i2] = new Coordinate(points[i2].Element.Pos.Value.X, points[i2].Element.Pos.Value.Z);
                        }
                        if (validFeature)
                        {
                            storeyPolygons.Add(new Polygon(new LinearRing(coordinates)));
                        }
                    }
                }
            }
            // When the faces are disjoint the union is a MultiPolygon, the cast gives null, and
            // the caller skips the area test.
            return NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(storeyPolygons.ToArray()) as Polygon;
        }

        /// <summary>
        /// Joins the points of every line-string curve, in curve order, into one ring in the X/Z
        /// plane, so the curves must run end to end and the last point must equal the first for the
        /// ring to be accepted. Members that are not line strings add no points.
        /// </summary>
        private Polygon GetTIC(Building building)
        {
            List<Coordinate> coordinates = new List<Coordinate>();
            for (int i1 = 0; i1 < curveMembers.Count; i1++)
            {
                Gml.LineString lineString = curveMembers[i1].Element as Gml.LineString;
                if (lineString != null && lineString.Points != null && lineString.Points.Elements != null)
                {
                    for (int i2 = 0; i2 < lineString.Points.Elements.Count; i2++)
                    {
                        coordinates.Add(new Coordinate(lineString.Points.Elements[i2].Element.Pos.Value.X, lineString.Points.Elements[i2].Element.Pos.Value.Z));
                    }
                }
            }
            return new Polygon(new LinearRing(coordinates.ToArray()));
        }

        /// <summary>
        /// Reads only the first surface member of the LOD0 footprint and returns its exterior as an
        /// X/Z polygon, with the Y of its first point as floorHeight. Any missing part yields null
        /// and a floorHeight of -1.
        /// </summary>
        private Polygon GetFootPrint(Building building, out double floorHeight)
        {
            if (building.Lod0FootPrint != null && building.Lod0FootPrint.Element != null)
            {
                if (building.Lod0FootPrint.Element.SurfaceMembers != null && building.Lod0FootPrint.Element.SurfaceMembers.Elements != null && building.Lod0FootPrint.Element.SurfaceMembers.Elements.Count > 0)
                {
                    List<Coordinate> coordinates = new List<Coordinate>();
                    Gml.Polygon polygon = building.Lod0FootPrint.Element.SurfaceMembers.Elements[0].Element as Gml.Polygon;
                    if (polygon != null && polygon.Exterior != null && polygon.Exterior.Element != null && polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null && polygon.Exterior.Element.Points.Elements.Count > 0)
                    {
                        List<SingleInnerClassNodeProperty<Gml.Point>> points = polygon.Exterior.Element.Points.Elements;
                        for (int i = 0; i < points.Count; i++)
                        {
                            coordinates.Add(new Coordinate(points[i].Element.Pos.Value.X, points[i].Element.Pos.Value.Z));
                        }

                        floorHeight = polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y;
                        return new Polygon(new LinearRing(coordinates.ToArray()));
                    }
                }
            }
            floorHeight = -1;
            return null;
        }

        /// <summary>
        /// Returns the largest Y over all line-string points of the cached curves, floored at 0, so
        /// curves lying wholly at or below Y = 0 give 0.
        /// </summary>
        private double GetMaxHeightOfTIC()
        {
            double maxY = 0;
            for (int i1 = 0; i1 < curveMembers.Count; i1++)
            {
                Gml.LineString lineString = curveMembers[i1].Element as Gml.LineString;
                if (lineString != null && lineString.Points != null && lineString.Points.Elements != null)
                {
                    for (int i2 = 0; i2 < lineString.Points.Elements.Count; i2++)
                    {
                        if (lineString.Points.Elements[i2].Element.Pos.Value.Y > maxY)
                        {
                            maxY = lineString.Points.Elements[i2].Element.Pos.Value.Y;
                        }
                    }
                }
            }

            return maxY;
        }

        /// <summary>
        /// Returns one value per storey in storeyExtractions order, so index i matches
        /// storeyExtractions[i] for GetStoreyPolygon. Each value is the lowest Y over the storey's
        /// polygon exterior points, or double.MaxValue when the storey has no usable polygons.
        /// </summary>
        private double[] GetStoreyHeights()
        {
            List<double> yValues = new List<double>();
            for (int i1 = 0; i1 < storeyExtractions.Count; i1++)
            {
                double min = double.MaxValue;
                if (storeyExtractions[i1].Storey.Geometry != null && storeyExtractions[i1].Storey.Geometry.Element != null)
                {
                    if (storeyExtractions[i1].Storey.Geometry.Element is MultiSurface)
                    {
                        MultiSurface multiSurface = storeyExtractions[i1].Storey.Geometry.Element as MultiSurface;
                        if (multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null)
                        {
                            for (int i2 = 0; i2 < multiSurface.SurfaceMembers.Elements.Count; i2++)
                            {
                                if (multiSurface.SurfaceMembers.Elements[i2].Element is Gml.Polygon)
                                {
                                    Gml.Polygon polygon = multiSurface.SurfaceMembers.Elements[i2].Element as Gml.Polygon;
                                    if (polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null)
                                    {
                                        for (int i3 = 0; i3 < polygon.Exterior.Element.Points.Elements.Count; i3++)
                                        {
                                            if (min > polygon.Exterior.Element.Points.Elements[i3].Element.Pos.Value.Y)
                                            {
                                                min = polygon.Exterior.Element.Points.Elements[i3].Element.Pos.Value.Y;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                yValues.Add(min);
            }
            return yValues.ToArray();
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            storeyExtractions = extraction.StoreyExtractions;
            Validate(extraction.BuildingExtraction, output);
            // The coverage check of ValidateLite runs only for Continuity projects, after the full
            // check.
            if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                ValidateLite(extraction.BuildingExtraction, output);
            }
        }

        /// <summary>
        /// Returns false, leaving the curve cache as it was, when the building lacks LOD2 terrain
        /// intersection curves or the model has no storeys; on success it caches the curves for the
        /// helpers.
        /// </summary>
        private bool CheckAndLoadVariables(Building building)
        {
            if (building.Lod2TerrainIntersection == null || building.Lod2TerrainIntersection.Element == null)
            {
                return false;
            }
            if (building.Lod2TerrainIntersection.Element.CurveMembers == null || building.Lod2TerrainIntersection.Element.CurveMembers.Elements == null || building.Lod2TerrainIntersection.Element.CurveMembers.Elements.Count == 0)
            {
                return false;
            }
            if (storeyExtractions.Count == 0)
            {
                return false;
            }
            curveMembers = building.Lod2TerrainIntersection.Element.CurveMembers.Elements;
            return true;
        }
    }
}
