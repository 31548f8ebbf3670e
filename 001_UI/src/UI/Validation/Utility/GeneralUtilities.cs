/*
 * Static helpers for validation code over parsed GML/CityGML features: format checks on strings
 * and identifiers, lookups that link storeys, independent sections, rooms and building
 * installations to their parent extraction records, and geometry checks on surfaces. The geometry
 * helpers share one walk over surfaces. A Polygon contributes its exterior ring points, a
 * CompositeSurface recurses into its members, an OrientableSurface recurses into its base surface
 * and a TriangulatedSurface contributes each triangle's exterior points, while other surface types
 * contribute nothing. GetPointsOfSurface implements that walk and feeds IsSurfaceInEnvelope and
 * CalculateISGrossArea, and HasSurfaceValidTMCoordinates repeats it so it can stop at the first
 * failing point. CheckIntersectionPolygons reports overlaps through the supplied IValidationOutput
 * instead of returning a value.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Polygon = Gml.Polygon;
using Point = Gml.Point;
using Triangle = Gml.Triangle;
using Envelope = Gml.Envelope;

namespace UI.Validation.Utility
{
    public static class GeneralUtilities
    {
        /// <summary>
        /// Returns the feature's Id value, or an empty string instead of failing when the feature
        /// has no Id.
        /// </summary>
        public static string AddIDText(this AbstractFeature feature) { return (feature.Id != null) ? feature.Id.Value : ""; }
        /// <summary>
        /// Returns false at the first character that char.IsLetter rejects; an empty string returns
        /// true because the loop never runs.
        /// </summary>
        public static bool IsAllLetter(string val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                if (!char.IsLetter(val[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only letters are examined, so digits and punctuation never fail the check: "AB-12" gives
        /// true and "Ab" gives false at 'b'. An empty string returns true.
        /// </summary>
        public static bool IsAllUpperCased(this string val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                if (Char.IsLetter(val[i]))
                {
                    if (char.IsLower(val[i]))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fails only on letters rather than requiring digits: "12.5" and "1 2" both return true,
        /// "12a" returns false, and an empty string returns true.
        /// </summary>
        public static bool IsAllNumeric(string val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                if (Char.IsLetter(val[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the piece between the first and second underscore, splits it on hyphens and checks
        /// only the group lengths 8-4-4-4-12, not which characters they hold. Example:
        /// "ID_1234abcd-0000-1111-2222-333344445555" gives five groups of lengths 8, 4, 4, 4 and 12
        /// and returns true, while text with no underscore returns false at the first check.
        /// </summary>
        public static bool IsGUIDValid(string gmlID)
        {
            string[] IDNums = gmlID.Split('_');
            if (IDNums.Length < 2)
                return false;
            string normalID = IDNums[1];
            string[] groupIDs = normalID.Split('-');
            if (groupIDs.Length != 5)
                return false;
            else if (groupIDs[0].Length != 8)
                return false;
            else if (groupIDs[1].Length != 4)
                return false;
            else if (groupIDs[2].Length != 4)
                return false;
            else if (groupIDs[3].Length != 4)
                return false;
            else if (groupIDs[4].Length != 12)
                return false;

            return true;
        }

        /// <summary>
        /// Collects, in original order, every non-null value whose Name equals the given name under
        /// ordinal, case-sensitive string equality; the result is a new list that is empty when
        /// nothing matches.
        /// </summary>
        public static List<A> FilterByName<A> (this AbstractMultipleValueNodeProperty<A> property, string name) where A : AbstractGenericAttribute
        {
            List<A> properties = new List<A>();

            for (int i = 0; i < property.Values.Count; i++)
            {
                if (property.Values[i] != null)
                {
                    if (property.Values[i].Name == name)
                    {
                        properties.Add(property.Values[i]);
                    }
                }
            }
            return properties;
        }

        /// <summary>
        /// Scans storeys in list order and returns the first one whose group members include an
        /// element with the section's Id value; null member elements are skipped, and null is
        /// returned when no storey contains the section.
        /// </summary>
        public static StoreyExtraction FindParent(GenericCityObject independentSection, List<StoreyExtraction> storeyExtractions)
        {
            string storeyID = independentSection.Id.Value;
            for (int i = 0; i < storeyExtractions.Count; i++)
            {

                StoreyExtraction storey = storeyExtractions[i];

                for (int j = 0; j < storey.Storey.GroupMembers.Elements.Count; j++)
                {
                    if (storey.Storey.GroupMembers.Elements[j].Element != null)
                    {
                        if (storeyID == storey.Storey.GroupMembers.Elements[j].Element.Id.Value)
                        {
                            return storey;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the parent through the room's "independentSectionObjectReference" string
        /// attribute rather than through group membership. Only the first matching attribute's
        /// value is compared with each section's Id, and the first equal section is returned.
        /// </summary>
        public static IndependentSectionExtraction FindParent(Room independentSectionPart, List<IndependentSectionExtraction> independentSectionExtractions)
        {
            List<StringAttribute> stringAttributes = independentSectionPart.StringAttributes.FilterByName("independentSectionObjectReference");
            // With no reference attribute there is nothing to match, so null is returned before
            // any section is scanned.
            if (stringAttributes == null || stringAttributes.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < independentSectionExtractions.Count; i++)
            {
                if (independentSectionExtractions[i].IndependentSection.Id.Value == stringAttributes[0].Value)
                    return independentSectionExtractions[i];
            }
            return null;
        }

        /// <summary>
        /// Same reference lookup as the room-to-section overload, but it reads
        /// "storeyObjectReference" and compares it with storey Ids.
        /// </summary>
        public static StoreyExtraction FindParent(Room commonArea, List<StoreyExtraction> storeyExtractions)
        {
            List<StringAttribute> stringAttributes = commonArea.StringAttributes.FilterByName("storeyObjectReference");
            if (stringAttributes == null || stringAttributes.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < storeyExtractions.Count; i++)
            {
                if (storeyExtractions[i].Storey.Id.Value == stringAttributes[0].Value)
                    return storeyExtractions[i];
            }
            return null;
        }

        /// <summary>
        /// Same lookup as the room-to-section overload, applied to a building installation's
        /// "independentSectionObjectReference" attribute.
        /// </summary>
        public static IndependentSectionExtraction FindParent(BuildingInstallation balkony, List<IndependentSectionExtraction> independentSectionExtractions)
        {
            List<StringAttribute> stringAttributes = balkony.StringAttributes.FilterByName("independentSectionObjectReference");
            if (stringAttributes == null || stringAttributes.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < independentSectionExtractions.Count; i++)
            {
                if (independentSectionExtractions[i].IndependentSection.Id.Value == stringAttributes[0].Value)
                    return independentSectionExtractions[i];
            }
            return null;
        }

        /// <summary>
        /// Walks the surface tree and tests each point with IsValidTMPoint, returning false as soon
        /// as one point fails. A surface of an unlisted type, or one with no points, keeps the
        /// initial true.
        /// </summary>
        public static bool HasSurfaceValidTMCoordinates(this AbstractSurface surface)
        {
            bool hasCorrectTMCoordinate = true;

            if (surface is Polygon)
            {
                Polygon poly = (Polygon)surface;
                // Only the exterior ring is checked; interior ring points are never visited.
                List<SingleInnerClassNodeProperty<Point>> points = poly.Exterior.Element.Points.Elements;

                for (int i = 0; i < points.Count; i++)
                {
                    hasCorrectTMCoordinate &= IsValidTMPoint(points[i].Element.Pos.Value);
                    if (!hasCorrectTMCoordinate)
                        return hasCorrectTMCoordinate;
                }
            }
            else if (surface is CompositeSurface)
            {
                CompositeSurface composite = (CompositeSurface)surface;
                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = composite.SurfaceMembers.Elements;

                for (int i = 0; i < surfaces.Count; i++)
                {
                    // Recursion covers composites nested to any depth, and the first failing
                    // member ends the walk.
                    hasCorrectTMCoordinate &= HasSurfaceValidTMCoordinates(surfaces[i].Element);
                    if (!hasCorrectTMCoordinate)
                        return hasCorrectTMCoordinate;
                }
            }
            else if (surface is OrientableSurface)
            {
                OrientableSurface orientable = (OrientableSurface)surface;
                // This branch has no early return, so the result is whatever the base surface
                // check returned.
                hasCorrectTMCoordinate &= HasSurfaceValidTMCoordinates(orientable.BaseSurface.Element);
            }
            else if (surface is TriangulatedSurface)
            {
                TriangulatedSurface triangulated = (TriangulatedSurface)surface;
                List<SingleInnerClassNodeProperty<Triangle>> triangles = triangulated.TrianglePatches.Elements;

                for (int i = 0; i < triangles.Count; i++)
                {
                    List<SingleInnerClassNodeProperty<Point>> points = triangles[i].Element.Exterior.Element.Points.Elements;
                    for (int j = 0; j < points.Count; j++)
                    {
                        hasCorrectTMCoordinate &= IsValidTMPoint(points[j].Element.Pos.Value);
                        if (!hasCorrectTMCoordinate)
                            return hasCorrectTMCoordinate;
                    }
                }

            }
            return hasCorrectTMCoordinate;
        }

        /// <summary>
        /// X must lie in 300000..700000 and Z in 2500000..5000000, both bounds inclusive, while Y
        /// is not constrained. Example: (500000, 10, 4000000) passes and (250000, 10, 4000000)
        /// fails on X.
        /// </summary>
        public static bool IsValidTMPoint(Point3D point)
        {
            if ((point.X < 300000 || point.X > 700000))
                return false;
            else if (point.Z < 2500000 || point.Z > 5000000)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the points in walk order exactly as stored, so a closed ring's repeated closing
        /// point appears twice and points shared by adjacent members are repeated; polygon interior
        /// rings are not included.
        /// </summary>
        public static List<Point3D> GetPointsOfSurface(AbstractSurface surface)
        {
            List<Point3D> points = new List<Point3D>();

            if (surface is Polygon)
            {
                Polygon poly = (Polygon)surface;
                List<SingleInnerClassNodeProperty<Point>> polyPoints = poly.Exterior.Element.Points.Elements;

                for (int i = 0; i < polyPoints.Count; i++)
                {
                    points.Add(polyPoints[i].Element.Pos.Value);
                }
            }
            else if (surface is CompositeSurface)
            {
                CompositeSurface composite = (CompositeSurface)surface;
                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = composite.SurfaceMembers.Elements;

                for (int i = 0; i < surfaces.Count; i++)
                {
                    points.AddRange(GetPointsOfSurface(surfaces[i].Element));
                }
            }
            else if (surface is OrientableSurface)
            {
                OrientableSurface orientable = (OrientableSurface)surface;
                points.AddRange(GetPointsOfSurface(orientable.BaseSurface.Element));
            }
            else if (surface is TriangulatedSurface)
            {
                TriangulatedSurface triangulated = (TriangulatedSurface)surface;
                List<SingleInnerClassNodeProperty<Triangle>> triangles = triangulated.TrianglePatches.Elements;

                for (int i = 0; i < triangles.Count; i++)
                {
                    List<SingleInnerClassNodeProperty<Point>> polyPoints = triangles[i].Element.Exterior.Element.Points.Elements;
                    for (int j = 0; j < polyPoints.Count; j++)
                    {
                        points.Add(polyPoints[j].Element.Pos.Value);
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Checks if the given surface is in envelope.
        /// </summary>
        /// <param name="surface">Abstract surface</param>
        /// <param name="envelope">Envelope which the surface of the cityObject is expected to be in</param>
        /// <returns>Whether surface is inside of given envelope</returns>
        public static bool IsSurfaceInEnvelope(this AbstractSurface surface, Envelope envelope)
        {
            if (envelope == null)
                return true;
            // A surface that yields no points passes, because the loop never finds a point
            // outside.
            List<Point3D> points = GetPointsOfSurface(surface);
            for (int i = 0; i < points.Count; i++)
            {
                // Bounds are inclusive, so a point lying exactly on a corner value counts as
                // inside, and one coordinate outside on any axis fails the whole surface.
                if ((points[i].X < envelope.LowerCorner.Value.X || points[i].Y < envelope.LowerCorner.Value.Y) || points[i].Z < envelope.LowerCorner.Value.Z)
                {
                    return false;
                }
                if ((points[i].X > envelope.UpperCorner.Value.X || points[i].Y > envelope.UpperCorner.Value.Y) || points[i].Z > envelope.UpperCorner.Value.Z)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Must be called before the dimension of the cityModel is changed to 2D from 3D. Finds the maximum y of the surfaces
        /// and returns the area of the first surface whose points all lie on that y.
        /// </summary>
        /// <param name="independentSection"></param>
        /// <returns>Gross area, or -1 if no such surface is found</returns>
        public static double CalculateISGrossArea(this GenericCityObject independentSection)
        {
            // A missing LoD2 geometry, or any geometry other than a MultiSurface, falls through to
            // -1.
            if (independentSection.Lod2Geometry != null && independentSection.Lod2Geometry.Element != null)
            {
                if (independentSection.Lod2Geometry.Element is MultiSurface)
                {
                    // First pass: the highest Y over every point of every member surface.
                    double maxY = Double.MinValue;
                    MultiSurface surface = (independentSection.Lod2Geometry.Element as MultiSurface);
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = surface.SurfaceMembers.Elements;
                    for (int i = 0; i < surfaces.Count; i++)
                    {
                        List<Point3D> points = GetPointsOfSurface(surfaces[i].Element);
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (maxY < points[j].Y)
                            {
                                maxY = points[j].Y;
                            }
                        }                      
                    }
                    // Second pass: the first member, in member order, whose points all equal maxY
                    // exactly is measured. A member with no points also qualifies because isMax
                    // stays true. Example: members lying at Y 0, 3 and 3 give maxY 3, and the
                    // second member is measured.
                    for (int i = 0; i < surfaces.Count; i++)
                    {
                        List<Point3D> points = GetPointsOfSurface(surfaces[i].Element);
                        bool isMax = true;
                        for(int j = 0; j < points.Count; j++)
                        {
                            if (maxY != points[j].Y)
                            {
                                isMax = false;
                                break;
                            }
                        }
                        if (isMax)
                        {
                            return GeoCalculations.CalculateAreaOfPolygon(points);
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds 2D NetTopologySuite polygons from the LoD2 multi-surface, using LoD4 only when
        /// LoD2 is absent, and reports each pair on the same plane level whose overlap reaches the
        /// threshold area. Returns without output when there is no surface, no members or no usable
        /// polygon.
        /// </summary>
        public static void CheckIntersectionPolygons(AbstractBoundarySurface boundarySurface, IValidationOutput output)
        {
            // Minimum overlap area, in squared source units, for a pair to be reported; shared
            // edges or touching corners give smaller intersections and are ignored.
            double threshold = 0.001;           
            // Errors are attributed to the boundary surface's GML local name, while the polygon
            // Ids go into the message text.
            string errorLocation = boundarySurface.GmlLocalName;

            MultiSurface surface = null;
            if (boundarySurface.Lod2MultiSurface != null && boundarySurface.Lod2MultiSurface.Element != null)
            {
                surface = boundarySurface.Lod2MultiSurface.Element;
            } else if (boundarySurface.Lod4MultiSurface != null && boundarySurface.Lod4MultiSurface.Element != null)
            {
                surface = boundarySurface.Lod4MultiSurface.Element;
            }
            if (surface == null)
                return;

            if (surface.SurfaceMembers == null || surface.SurfaceMembers.Elements == null || surface.SurfaceMembers.Elements.Count == 0)
                return;
            // Each entry pairs a polygon Id and a plane coordinate with a 2D projection.
            // listPolygonX holds polygons of constant Y projected to X-Z and keyed by centre Y,
            // and listPolygonY holds the rest projected to X-Y and keyed by centre Z.
            List<KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>> listPolygonX = new List<KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>>();
            List<KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>> listPolygonY = new List<KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>>();
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaces = surface.SurfaceMembers.Elements;
            for (int i = 0; i < surfaces.Count; i++)
            {
                if (surfaces[i].Element is Polygon)
            {
                    Polygon poly = surfaces[i].Element as Polygon;
                    // Members without an Id are reported under "MissingID".
                    string polyID = surfaces[i].Element.Id != null ? surfaces[i].Element.Id.Value : "MissingID";
                       
                    if (poly.Exterior.Element != null)
                    {
                        if (poly.Exterior.Element.Points != null && poly.Exterior.Element.Points.Elements != null)
                        {
                            List<SingleInnerClassNodeProperty<Point>> polygonPoints = poly.Exterior.Element.Points.Elements;
                            Coordinate[] coordinateArray = new Coordinate[polygonPoints.Count];

                            // Only rings with more than three points whose first and last points
                            // are identical are used, which a NetTopologySuite LinearRing needs;
                            // other rings are skipped without output.
                            if (polygonPoints.Count > 3
                                && polygonPoints[0].Element.Pos.Value.X == polygonPoints[polygonPoints.Count - 1].Element.Pos.Value.X
                                && polygonPoints[0].Element.Pos.Value.Y == polygonPoints[polygonPoints.Count - 1].Element.Pos.Value.Y
                                && polygonPoints[0].Element.Pos.Value.Z == polygonPoints[polygonPoints.Count - 1].Element.Pos.Value.Z)
                            {
                                bool isPolyOnZPlane = true;
                                // Compares each point's Y with the next one, so a single differing
                                // neighbour pair sends the polygon to the X-Y branch.
                                for(int j = 0; j < polygonPoints.Count - 1; j++)
                                {
                                    if (polygonPoints[j].Element.Pos.Value.Y != polygonPoints[j+1].Element.Pos.Value.Y)
                                        {
                                        isPolyOnZPlane = false;
                                    }
                                }

                                // All points share the same Y, so the polygon is projected onto the X-Z plane
                                if (isPolyOnZPlane)
                                {
                                    for (int j = 0; j < polygonPoints.Count; j++)
                                    {
                                        // Y is dropped because it is constant for this polygon;
                                        // the centre Y in the key keeps the level.
                                        coordinateArray[j] = new Coordinate(polygonPoints[j].Element.Pos.Value.X, polygonPoints[j].Element.Pos.Value.Z);
                                    }

                                    NetTopologySuite.Geometries.LinearRing ringPolygon = new NetTopologySuite.Geometries.LinearRing(coordinateArray);
                                    NetTopologySuite.Geometries.Polygon polyLine = new NetTopologySuite.Geometries.Polygon(ringPolygon);

                                    // A zero-area projection cannot overlap by area, so it is
                                    // dropped.
                                    if (polyLine.Area == 0)
                                        continue;
                                    listPolygonX.Add(new KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>(new KeyValuePair<string, double>(polyID, poly.CalculateCenter().Value.Y), polyLine));
                                }
                                else
                                {
                                    for (int j = 0; j < polygonPoints.Count; j++)
                                    {
                                        // Z is dropped here, so two faces with the same footprint
                                        // are told apart only by their centre Z key.
                                        coordinateArray[j] = new Coordinate(polygonPoints[j].Element.Pos.Value.X, polygonPoints[j].Element.Pos.Value.Y);
                                    }

                                    NetTopologySuite.Geometries.LinearRing ringPolygon = new NetTopologySuite.Geometries.LinearRing(coordinateArray);
                                    NetTopologySuite.Geometries.Polygon polyLine = new NetTopologySuite.Geometries.Polygon(ringPolygon);

                                    // For example, a vertical wall whose Y varies collapses to a
                                    // line when projected onto X-Y and is left out here.
                                    if (polyLine.Area == 0)
                                        continue;
                                    listPolygonY.Add(new KeyValuePair<KeyValuePair<string, double>, NetTopologySuite.Geometries.Polygon>(new KeyValuePair<string, double>(polyID, poly.CalculateCenter().Value.Z), polyLine));
                                }

                            }
                        }
                    }
                }
                else
                {
                    continue;
                }
            }
            if (listPolygonX.Count == 0 && listPolygonY.Count == 0)
                return;

            // Each unordered pair is tested once, and polygons are compared only when their plane
            // keys are exactly equal, so parallel faces at different levels never clash even when
            // their projections overlap.
            for (int i = 0; i < listPolygonX.Count - 1; i++)
            {
                for (int j = i + 1; j < listPolygonX.Count; j++)
                {
                    if (listPolygonX[i].Key.Value == listPolygonX[j].Key.Value && listPolygonX[i].Value.Intersects(listPolygonX[j].Value))
                    {
                        // Intersects also accepts polygons that only touch, so the area of the
                        // actual intersection decides whether an error is emitted.
                        Geometry geometry = listPolygonX[i].Value.Intersection(listPolygonX[j].Value);

                        if (geometry.Area < threshold)
                            continue;
                        else
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonsIntersectInSurface", new string[2] { listPolygonX[i].Key.Key, listPolygonX[j].Key.Key }), errorLocation);
                    }

                }
            }

            // Same pairwise check for the X-Y projections, keyed by centre Z.
            for (int i = 0; i < listPolygonY.Count - 1; i++)
            {
                for (int j = i + 1; j < listPolygonY.Count; j++)
                {
                    if (listPolygonY[i].Key.Value == listPolygonY[j].Key.Value &&listPolygonY[i].Value.Intersects(listPolygonY[j].Value))
                    {

                        Geometry geometry = listPolygonY[i].Value.Intersection(listPolygonY[j].Value);

                        if (geometry.Area < threshold)
                            continue;
                        else
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonsIntersectInSurface", new string[2] { listPolygonY[i].Key.Key, listPolygonY[j].Key.Key }), errorLocation);
                    }

                 
                }
            }
        }

        public static bool DoesAllPointsOfSurfaceHaveNDecimalDigits(this AbstractSurface surface)
        {
            return true;
        }
    }
}
