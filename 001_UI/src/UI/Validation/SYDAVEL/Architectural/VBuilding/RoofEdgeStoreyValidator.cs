/*
 * Checks that a building's LOD0 roof edge footprint covers its top storey. Both shapes are
 * flattened onto the X–Z plane as NetTopologySuite polygons, and an error is reported when their
 * overlap is under 99% of the top storey's area. The CityModelExtraction overload must run first,
 * since it stores the storey array that FindTopStoreyPolygon reads before handing on to the
 * BuildingExtraction overload. That overload loads the roof edge surface members into a field
 * through CheckAndLoadVariables, then builds both polygons and compares them. Y serves as the
 * height throughout and is dropped from every projected coordinate.
 */
using Gml;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using Polygon = NetTopologySuite.Geometries.Polygon;
using Point = Gml.Point;
using LinearRing = NetTopologySuite.Geometries.LinearRing;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class RoofEdgeStoreyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "roofEdgeStorey"; }
        }

        /// <summary>
        /// Set by CheckAndLoadVariables on each building validation and read afterwards by
        /// FindRoofEdgePolygon.
        /// </summary>
        private List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers;
        /// <summary>
        /// Storeys of the city model, set only by the CityModelExtraction overload;
        /// FindTopStoreyPolygon scans them to pick the highest storey.
        /// </summary>
        private StoreyExtraction[] storeyExtractions;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // Stops silently when the roof edge or its surface members are missing, so a building
            // without an LOD0 roof edge gets no error from this check.
            if (CheckAndLoadVariables(extraction.Building) == false)
            {
                return;
            }

            Polygon roofEdgePolygon = FindRoofEdgePolygon();
            Polygon topStoreyPolygon = FindTopStoreyPolygon();
            // Either polygon is null when no usable geometry was found or when the union did not
            // come out as a single Polygon, and then no error is reported.
            if (roofEdgePolygon == null || topStoreyPolygon == null)
            {
                return;
            }
            // The top storey must lie almost wholly inside the roof edge, with a 1% shortfall
            // allowed: a 100 m² storey overlapping the roof edge by 98.5 m² is reported, while
            // 99.2 m² passes.
            if (roofEdgePolygon.Intersection(topStoreyPolygon).Area < topStoreyPolygon.Area * 0.99)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RoofEdgeStoreyNotSuit"), extraction.Building.AddIDText());
            }
        }

        #region Loading Variables
        /// <summary>
        /// Returns false unless the roof edge, its element, its surface member property and that
        /// property's element list all exist; on success it stores the list in surfaceMembers.
        /// </summary>
        private bool CheckAndLoadVariables(Building building)
        {
            if (building.Lod0RoofEdge == null || building.Lod0RoofEdge.Element == null)
            {
                return false;
            }
            if (building.Lod0RoofEdge.Element.SurfaceMembers == null || building.Lod0RoofEdge.Element.SurfaceMembers.Elements == null)
            {
                return false;
            }

            surfaceMembers = building.Lod0RoofEdge.Element.SurfaceMembers.Elements;

            return true;
        }
        #endregion

        #region Find the polygon of RoofEdge
        /// <summary>
        /// Finds the roof edge polygon.
        /// IMPORTANT: It assumed that building.Lod0RoofEdge.Element is MultiSurface with property name 'surfaceMembers'.
        /// </summary>
        private Polygon FindRoofEdgePolygon()
        {
            List<Polygon> basePolygons = new List<Polygon>();
            for (int i = 0; i < surfaceMembers.Count; i++)
            {
                // Only GML Polygon members with an exterior ring contribute; other surface kinds
                // and any interior rings are ignored.
                if (surfaceMembers[i].Element is Gml.Polygon) //If Polygon
                {
                    Gml.Polygon poly = surfaceMembers[i].Element as Gml.Polygon;
                    if (poly.Exterior != null && poly.Exterior.Element != null)
                    {
                        List<SingleInnerClassNodeProperty<Point>> points = poly.Exterior.Element.Points.Elements;
                        Coordinate[] coordinates = new Coordinate[points.Count];
                        for (int j = 0; j < points.Count; j++)
                        {
                            // Each point is projected onto the ground by keeping X and Z and
                            // dropping the height Y.
                            coordinates[j] = new Coordinate(points[j].Element.Pos.Value.X, points[j].Element.Pos.Value.Z);
                        }
                        basePolygons.Add(new Polygon(new LinearRing(coordinates)));
                    }
                }
            }

            // The pieces merge into one outline; if they are disjoint, the union is a
            // MultiPolygon, the cast yields null and Validate skips the comparison.
            return CascadedPolygonUnion.Union(basePolygons.ToArray()) as Polygon;
        }
        #endregion

        #region Top storey
        #region Find Top Storey Geometry which is in Storeys
        /// <summary>
        /// Picks the storey whose geometry holds the highest point and returns the union of its
        /// horizontal faces projected onto X–Z. Returns null when no storey has a point above zero
        /// height or when the union is not a single polygon.
        /// </summary>
        private Polygon FindTopStoreyPolygon()
        {
            //First: Find the storey with the highest Y coordinate
            double highestY = 0;
            MultiSurface topMultiSurface = null;
            for (int i = 0; i < storeyExtractions.Length; i++)
            {
                if (storeyExtractions[i].Storey.Geometry != null && storeyExtractions[i].Storey.Geometry.Element != null)
                {
                    MultiSurface multiSurface = storeyExtractions[i].Storey.Geometry.Element as MultiSurface;
                    if (multiSurface != null && multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null)
                    {
                        List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaceMembers.Count; j++)
                        {
                            if (surfaceMembers[j].Element is Gml.Polygon && (surfaceMembers[j].Element as Gml.Polygon).Exterior != null && (surfaceMembers[j].Element as Gml.Polygon).Exterior.Element != null)
                            {
                                List<SingleInnerClassNodeProperty<Point>> points = (surfaceMembers[j].Element as Gml.Polygon).Exterior.Element.Points.Elements;
                                for (int h = 0; h < points.Count; h++)
                                {
                                    // The comparison is strictly greater, so a storey takes over
                                    // only when it reaches higher than every earlier point, and on
                                    // a tie the earlier storey stays. With highestY starting at 0,
                                    // storeys lying wholly at or below zero height are never
                                    // chosen.
                                    if (points[h].Element.Pos.Value.Y > highestY)
                                    {
                                        highestY = points[h].Element.Pos.Value.Y;
                                        topMultiSurface = multiSurface;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (topMultiSurface == null)
                return null;

            //Second: Create the Polygon
            List<Polygon> basePolygons = new List<Polygon>();
            for (int i = 0; i < topMultiSurface.SurfaceMembers.Elements.Count; i++)
            {
                // Stays true only while every consecutive pair of points shares the same Y,
                // meaning the face is horizontal; a single change in height drops the face.
                bool needToSkip = true;
                if (topMultiSurface.SurfaceMembers.Elements[i].Element is Gml.Polygon && (topMultiSurface.SurfaceMembers.Elements[i].Element as Gml.Polygon).Exterior != null && (topMultiSurface.SurfaceMembers.Elements[i].Element as Gml.Polygon).Exterior.Element != null) //If Polygon
                {
                    List<SingleInnerClassNodeProperty<Point>> points = (topMultiSurface.SurfaceMembers.Elements[i].Element as Gml.Polygon).Exterior.Element.Points.Elements;
                    Coordinate[] coordinates = new Coordinate[points.Count];
                    for (int j = 0; j < points.Count; j++)
                    {
                        // For example, a face with points at Y 3, 3, 3, 3 keeps the flag true and
                        // is added, while a face going from Y 3 to Y 6 breaks out at the first
                        // change and is left out.
                        if (j != points.Count - 1 && points[j].Element.Pos.Value.Y != points[j + 1].Element.Pos.Value.Y)
                        {
                            needToSkip = false;
                            break;
                        }
                        coordinates[j] = new Coordinate(points[j].Element.Pos.Value.X, points[j].Element.Pos.Value.Z);
                    }

                    if (needToSkip)
                    {
                        basePolygons.Add(new Polygon(new LinearRing(coordinates)));
                    }
                }
            }

            // Horizontal faces stacked at different heights project onto the same area and merge
            // into one outline; a disjoint result casts to null.
            return CascadedPolygonUnion.Union(basePolygons.ToArray()) as Polygon;
        }
        #endregion
        #endregion

        #region IValidator<CityModelExtraction> Members

        /// <summary>
        /// Entry point for a whole city model: it returns without checking when there are no
        /// storeys, and otherwise copies the storeys into the field before running the building
        /// check.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.StoreyExtractions.Count == 0)
                return;
            storeyExtractions = extraction.StoreyExtractions.ToArray();

            Validate(extraction.BuildingExtraction, output);
        }

        #endregion
    }
}
