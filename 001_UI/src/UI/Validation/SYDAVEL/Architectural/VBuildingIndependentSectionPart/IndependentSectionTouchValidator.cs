/*
 * Checks, within a 0.1 tolerance, that the floor of each room meets the top surface of its
 * independent section. IsSuitableToTest filters out parts it cannot judge and, as a side effect,
 * builds the two polygons to compare: the union of the room's floor polygons and the union of the
 * section's polygons that lie at its highest level. Validate then passes those two fields to
 * TouchWithTolerance, which returns a signed error amount: negative for a gap between the shapes,
 * positive for the width of an overlap. The city-model overload runs every part and drops any part
 * whose check throws.
 */
using NetTopologySuite.Geometries;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class IndependentSectionTouchValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Both fields are overwritten by IsSuitableToTest for each part and read by Validate
        /// straight after, so their values belong to the current part only between those two calls.
        /// </summary>
        Polygon RoomFloorPolygon;
        Polygon ISClosingPolygon;
        /// <summary>
        /// Limit in model coordinate units, used both for the allowed gap and for the allowed
        /// overlap width.
        /// </summary>
        const double TOLERANCE = 0.1;
        public string Name
        {
            get
            {
                return "independentSectionTouchValidator";
            }
        }

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.StoreyExtraction == null || extraction.StoreyExtraction.Storey == null) return;
            // Storeys whose ID starts with "CK" are skipped before any geometry work.
            if (extraction.StoreyExtraction.Storey.Id != null && extraction.StoreyExtraction.Storey.Id.Value != null && extraction.StoreyExtraction.Storey.Id.Value.StartsWith("CK")) return;
            if (IsSuitableToTest(extraction))
            {
                double errorAmount;
                if (!TouchWithTolerance(RoomFloorPolygon, ISClosingPolygon, out errorAmount))
                {
                    // A negative amount means the polygons are apart, and the message shows the
                    // gap as a positive number: a gap of 0.25 comes back as -0.25 and is reported
                    // as 0.25.
                    if (errorAmount < 0)
                    {
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_RoomTouchIS", (errorAmount * -1).ToString()), GeneralUtilities.AddIDText(extraction.Room));
                    }
                    else
                    {
                        // A positive amount means the shapes overlap by more than the tolerance,
                        // and the value is the median width measured by TouchWithTolerance.
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotIntersect", errorAmount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                // An exception thrown while checking one part is swallowed and the loop moves on
                // to the next part, so that part produces no message at all.
                try
                {
                    Validate(extraction.IndependentSectionPartExtractions[i], output);
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Returns false when the part has no storey ID, no usable first storey number, no boundary
        /// surfaces, no convertible floor polygons or no LOD2 multi-surface for the section.
        /// Otherwise it fills RoomFloorPolygon and ISClosingPolygon and returns true.
        /// </summary>
        private bool IsSuitableToTest(IndependentSectionPartExtraction extraction)
        {
            if (extraction.StoreyExtraction.Storey == null || extraction.StoreyExtraction.Storey.Id == null || extraction.StoreyExtraction.Storey.Id.Value == null) { return false; }
            if (extraction.StoreyExtraction.ProjectProperties.StoreyNumber == null) { return false; }
            // Only the first storey number is examined, and a value starting with "CK_" excludes
            // the part.
            if (extraction.StoreyExtraction.ProjectProperties.StoreyNumber[0] == null || extraction.StoreyExtraction.ProjectProperties.StoreyNumber[0].StartsWith("CK_")) { return false; }
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null || extraction.Room.BoundedBys.Elements.Count == 0) { return false; }
            List<Polygon> roomFloorPolygons = new List<Polygon>();
            List<Gml.SingleInnerClassNodeProperty<Gml.AbstractBoundarySurface>> boundedBys = extraction.Room.BoundedBys.Elements;
            for (int i = 0; i < boundedBys.Count; i++)
            {
                if (boundedBys[i] == null || boundedBys[i].Element == null)
                {
                    continue;
                }

                // Only FloorSurface entries with LOD4 multi-surface geometry contribute, and floor
                // polygons that fail to convert are left out rather than failing the test.
                if (boundedBys[i].Element is Gml.FloorSurface)
                {
                    if (boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null) { continue; }
                    List<Gml.Polygon> gmlPolygons;
                    bool polygonresult = MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(boundedBys[i].Element.Lod4MultiSurface.Element, out gmlPolygons);//we are reducing all polygons of multisurface gml 
                    if (polygonresult)
                    {
                        for (int j = 0; j < gmlPolygons.Count; j++)
                        {
                            Polygon roomFloorPolygon;
                            if (MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(gmlPolygons[j], out roomFloorPolygon))
                                roomFloorPolygons.Add(roomFloorPolygon);
                        }
                    }
                }
            }
            if (roomFloorPolygons.Count == 0) return false;
            // The floors are merged into one shape. If the union is not a single Polygon, for
            // example two separate floor pieces that form a MultiPolygon, the `as` cast yields
            // null and the part is not tested.
            RoomFloorPolygon = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(roomFloorPolygons.ToArray()) as Polygon;
            if (RoomFloorPolygon == null) return false;
            if (extraction.IndependentSectionExtraction == null || extraction.IndependentSectionExtraction.IndependentSection == null) return false;
            if (extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry == null || extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element == null) return false;
            List<Gml.Polygon> gmlISPolygons = null;
            // Only LOD2 geometry that is a MultiSurface is handled; any other geometry type ends
            // at the final return false.
            if (extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element is Gml.MultiSurface)
            {
                bool gmlISPolygonsResult = MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(extraction.IndependentSectionExtraction.IndependentSection.Lod2Geometry.Element as Gml.MultiSurface, out gmlISPolygons);
                if (!gmlISPolygonsResult)
                {
                    return false;
                }
                List<Polygon> ISPolygons = new List<Polygon>();
                // The Y component of each exterior point's position is treated as its height, and
                // this pass collects the maximum height and the list of distinct heights.
                double maxHight = Double.MinValue;
                List<double> heights = new List<double>();
                for (int i = 0; i < gmlISPolygons.Count; i++)
                {
                    List<Gml.SingleInnerClassNodeProperty<Gml.Point>> points = gmlISPolygons[i].Exterior.Element.Points.Elements;
                    for (int j = 0; j < points.Count; j++)
                    {
                        double currentHeight = points[j].Element.Pos.Value.Y;
                        maxHight = Math.Max(maxHight, currentHeight);
                        if (!heights.Contains(currentHeight))
                        {
                            heights.Add(currentHeight);
                        }
                    }
                }
                // More than three distinct heights rejects the section. Example: points at 0, 3
                // and 6 pass, but one more point at 4.5 makes four heights and the part is
                // skipped.
                if (heights.Count > 3)
                {
                    return false;
                }
                for (int i = 0; i < gmlISPolygons.Count; i++)
                {
                    List<Gml.SingleInnerClassNodeProperty<Gml.Point>> points = gmlISPolygons[i].Exterior.Element.Points.Elements;
                    bool result = true;
                    for (int j = 0; j < points.Count; j++)
                    {
                        // A polygon is kept only if every exterior point sits exactly at the
                        // maximum height, compared by exact equality with no tolerance.
                        if (points[j].Element.Pos.Value.Y != maxHight)
                        { result = false; break; }
                    }
                    if (result)
                    {
                        Polygon ISPolygon;
                        MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(gmlISPolygons[i], out ISPolygon);
                        ISPolygons.Add(ISPolygon);
                    }
                }
                // As with the floor, a union that is not a single Polygon casts to null, and then
                // the part is not tested.
                ISClosingPolygon = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(ISPolygons.ToArray()) as Polygon;
                if (ISClosingPolygon == null) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when the shapes touch, when every overlapping area has a median width
        /// within TOLERANCE, or when the shapes are apart by less than TOLERANCE. In every other
        /// case it returns false with errorAmount set.
        /// </summary>
        bool TouchWithTolerance(Polygon roomPolygon, Polygon ISPolygon, out double errorAmount)
        {
            bool intersects = roomPolygon.Intersects(ISPolygon);
            bool touches = roomPolygon.Touches(ISPolygon);
            if (touches)
            {
                errorAmount = 0;
                return true;
            }
            if (intersects)
            {
                Geometry Intersection = roomPolygon.Intersection(ISPolygon);
                Geometry[] intersectedGemoetries;
                // The intersection may be a collection that mixes points, lines and areas, so it
                // is split into parts and each part is judged on its own.
                if (Intersection is GeometryCollection)
                {
                    var temp = Intersection as GeometryCollection;
                    intersectedGemoetries = temp.Geometries;
                }
                else
                {
                    intersectedGemoetries = new Geometry[1];
                    intersectedGemoetries[0] = Intersection;
                }
                for (int i = 0; i < intersectedGemoetries.Length; i++)
                {
                    var geom = intersectedGemoetries[i];
                    // Point contacts, line contacts and slivers under 0.0001 in area count as
                    // touching, not as overlap.
                    if (geom is LineString || geom is Point) continue;
                    if (geom.Area < 0.0001) continue;
                    // The distance from the centroid to the farthest envelope corner, plus 1,
                    // gives a half-length long enough for every line through the centroid to cross
                    // the whole part.
                    var centroid = geom.Centroid.Coordinate;
                    var envCoordinates = geom.Envelope.Coordinates;
                    double MaximumDistance = 0;
                    for (int j = 0; j < envCoordinates.Length; j++)
                    {
                        var tempDistance = envCoordinates[j].Distance(centroid);
                        if (tempDistance > MaximumDistance)
                        {
                            MaximumDistance = tempDistance;
                        }
                    }
                    MaximumDistance++;
                    var distanceList = new List<double>();
                    // Angles 0, 3, ..., 177 give 60 directions, and each line extends both ways
                    // from the centroid, so the other half of the turn would only repeat them.
                    for (double j = 0; j < 180; j += 3)//we are checking not a 360 degrees, 180 is just enough for beauty.
                    {
                        var angle = j * Math.PI / 180;
                        var firstPoint = new Coordinate(centroid.X + MaximumDistance * Math.Cos(angle), centroid.Y + MaximumDistance * Math.Sin(angle));
                        var secondPoint = new Coordinate(centroid.X - MaximumDistance * Math.Cos(angle), centroid.Y - MaximumDistance * Math.Sin(angle));
                        var ls = new LineString(new Coordinate[] { firstPoint, secondPoint });
                        var res = ls.Intersection(geom);
                        // The coordinates of the clipped line are taken in pairs as segment ends,
                        // and the length of each pair is one width sample.
                        for (int k = 0; k < res.Coordinates.Length - 1; k += 2)
                        {
                            distanceList.Add(res.Coordinates[k].Distance(res.Coordinates[k + 1]));
                        }
                    }
                    distanceList.Sort();
                    if (distanceList.Count > 0)
                    {
                        // The sample at index ceil(count/2) of the sorted list is taken: 60
                        // samples give index 30, the 31st smallest. For an overlap strip 0.3 wide
                        // and 5 long, every sample is at least 0.3, so the median exceeds 0.1 and
                        // the overlap is reported.
                        var medianDistance = distanceList[(int)Math.Ceiling(distanceList.Count * 0.50)];
                        if (medianDistance > TOLERANCE)
                        {
                            errorAmount = medianDistance;
                            return false;
                        }
                    }
                }
                errorAmount = 0;
                return true;
            }
            else if (!touches && !intersects)//There are no intersecting or touching polygons
            {
                // A gap below TOLERANCE, such as 0.05, still passes, while a gap of 0.25 returns
                // false with -0.25.
                double distance = roomPolygon.Distance(ISPolygon);
                if (distance < TOLERANCE)
                {
                    errorAmount = 0;
                    return true;
                }
                errorAmount = -1 * distance;
                return false;
            }
            else
            {
                errorAmount = 0;
                return true;
            }
        }

    }
}
