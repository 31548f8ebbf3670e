/*
 * Estimates the thickness of a balcony's side walls from their top faces and reports an error when
 * that thickness is below the limit. FindCoveringPolygon takes every wall polygon whose points all
 * sit at the highest height found on the walls, and unions them into one NTS polygon, the top rim.
 * Validate then casts 36 lines through the rim's centroid, at 5 degree steps from 0 to 175, and
 * collects the length of each piece where a line crosses the rim. It compares the middle value of
 * the sorted lengths with the limit.
 */
using Gml;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Geometry = NetTopologySuite.Geometries.Geometry;
using LineString = NetTopologySuite.Geometries.LineString;
using Polygon = NetTopologySuite.Geometries.Polygon;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class FacadeThicknessValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The comparison threshold. The error message quotes 0.05 as its figure.
        /// </summary>
        private const float THICKNESS_LIMIT = 0.049f;

        public string Name
        {
            get
            {
                return "facadeThickness";
            }
        }

        public void Validate(BalconyExtraction balcony, IValidationOutput output)
        {
            if (balcony.Balcony.BoundedBys != null && balcony.Balcony.BoundedBys.Elements != null)
            {
                var balconyBoundedBysElements = balcony.Balcony.BoundedBys.Elements;

                if (balconyBoundedBysElements == null || balconyBoundedBysElements.Count == 0)
                    return;

                // A null result ends the check with no message. This happens when the union is not
                // a single Polygon, for example two disjoint top faces that form a MultiPolygon,
                // because the cast then yields null.
                Polygon coverPolygon = FindCoveringPolygon(balcony.Balcony);

                if (coverPolygon == null)
                    return;

                Coordinate centroid = coverPolygon.Centroid.Coordinate;
                // The ray length is the farthest envelope corner from the centroid. Every point of
                // the polygon lies within that distance, so each line of length twice that
                // distance crosses the whole rim.
                Coordinate[] envelopeCoordinates = coverPolygon.Envelope.Coordinates;

                double distance = 0;
                for (int i = 0; i < envelopeCoordinates.Length; i++)
                {
                    double cornerDistance = envelopeCoordinates[i].Distance(centroid);
                    if (cornerDistance > distance)
                    {
                        distance = cornerDistance;
                    }
                }

                List<double> distanceList = new List<double>();
                for (double angle = 0; angle < 180; angle += 5)
                {
                    double angleRad = angle * Math.PI / 180;
                    // c1 and c2 are opposite ends of a line through the centroid at this angle.
                    Coordinate c1 = new Coordinate(centroid.X + distance * Math.Cos(angleRad), centroid.Y + distance * Math.Sin(angleRad));
                    Coordinate c2 = new Coordinate(centroid.X - distance * Math.Cos(angleRad), centroid.Y - distance * Math.Sin(angleRad));
                    LineString ls = new LineString(new Coordinate[] { c1, c2 });
                    // Where the line crosses the rim several times, the result is one piece per
                    // crossing. Its coordinates are then read two at a time as the start and end
                    // of each piece.
                    Geometry intersections = ls.Intersection(coverPolygon);
                    for (int i = 0; i + 1 < intersections.Coordinates.Length; i += 2)
                    {
                        distanceList.Add(intersections.Coordinates[i].Distance(intersections.Coordinates[i + 1]));
                    }
                    distanceList.Sort();
                }
                // The element at Count / 2 is the middle of the sorted chord lengths. For a 2 m by
                // 0.03 m top face, the 0 degree chord is 2 m and the 90 degree chord is 0.03 m.
                // Entry 18 of the 36 chords comes from the 50 or 130 degree line: 0.03 / sin 50 is
                // about 0.039. That is below 0.049, so the error is raised.
                if (distanceList[distanceList.Count / 2] < THICKNESS_LIMIT)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BalkonySideWallThicknessError", "0.05"), GeneralUtilities.AddIDText(balcony.Balcony));
                }
            }

            return;
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                this.Validate(extraction.BalconyExtractions[i], output);
            }
        }

        /// <summary>
        /// Runs two passes over the same wall surfaces. The first finds the greatest height, and
        /// the second keeps only the polygons lying entirely at that height.
        /// </summary>
        private Polygon FindCoveringPolygon(BuildingInstallation balkony)
        {
            if (balkony.BoundedBys != null && balkony.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> balconyBoundedBysElements = balkony.BoundedBys.Elements;

                // Heights are read from the Y of each point position. The start value is zero, so
                // if every point lies below zero, no polygon matches in the second pass.
                double maxZ = 0;

                for (int i = 0; i < balconyBoundedBysElements.Count; i++)
                {
                    if (balconyBoundedBysElements[i].Element == null)
                        continue;

                    if (balconyBoundedBysElements[i].Element is WallSurface)
                    {
                        if (balconyBoundedBysElements[i].Element.Lod2MultiSurface != null &&
                            balconyBoundedBysElements[i].Element.Lod2MultiSurface.Element != null)
                        {
                            MultiSurface multiSurface = balconyBoundedBysElements[i].Element.Lod2MultiSurface.Element;
                            if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Gml.Polygon> exteriorPolygons))
                            {
                                for (int k = 0; k < exteriorPolygons.Count; k++)
                                {
                                    if (exteriorPolygons[k].Exterior != null && exteriorPolygons[k].Exterior.Element != null &&
                                        exteriorPolygons[k].Exterior.Element.Points != null && exteriorPolygons[k].Exterior.Element.Points.Elements != null)
                                    {
                                        List<SingleInnerClassNodeProperty<Gml.Point>> elements = exteriorPolygons[k].Exterior.Element.Points.Elements;
                                        for (int j = 0; j < elements.Count; j++)
                                        {
                                            if (elements[j].Element.Pos.Value.Y > maxZ)
                                            {
                                                maxZ = elements[j].Element.Pos.Value.Y;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                List<Polygon> liste = new List<Polygon>();
                for (int i = 0; i < balconyBoundedBysElements.Count; i++)
                {
                    if (balconyBoundedBysElements[i].Element == null)
                        continue;

                    if (balconyBoundedBysElements[i].Element is WallSurface)
                    {
                        if (balconyBoundedBysElements[i].Element.Lod2MultiSurface != null &&
                            balconyBoundedBysElements[i].Element.Lod2MultiSurface.Element != null)
                        {
                            MultiSurface multiSurface = balconyBoundedBysElements[i].Element.Lod2MultiSurface.Element;
                            if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Gml.Polygon> exteriorPolygons))
                            {
                                for (int k = 0; k < exteriorPolygons.Count; k++)
                                {
                                    if (exteriorPolygons[k].Exterior != null && exteriorPolygons[k].Exterior.Element != null &&
                                        exteriorPolygons[k].Exterior.Element.Points != null && exteriorPolygons[k].Exterior.Element.Points.Elements != null)
                                    {
                                        List<SingleInnerClassNodeProperty<Gml.Point>> elements = exteriorPolygons[k].Exterior.Element.Points.Elements;
                                        bool isCoveringPolygon = true;
                                        for (int j = 0; j < elements.Count; j++)
                                        {
                                            // Equality is exact, so a polygon counts only when
                                            // each of its points has exactly the same value as the
                                            // maximum.
                                            if (elements[j].Element.Pos.Value.Y != maxZ)
                                            {
                                                isCoveringPolygon = false;
                                            }
                                        }
                                        if (isCoveringPolygon)
                                        {
                                            if (MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(exteriorPolygons[k], out Polygon poly))
                                            {
                                                liste.Add(poly);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // All covering polygons are merged, so adjacent top faces of several walls become
                // one rim polygon when they touch.
                return CascadedPolygonUnion.Union(liste.ToArray()) as Polygon;
            }
            else
                return null;
        }
    }
}
