/*
 * Checks that the floor of each independent section lies within the floor of its storey. For both
 * the storey and the section, the MultiSurface geometry is reduced to a floor outline: polygons
 * whose points all share one Y value are converted to NetTopologySuite polygons and unioned, and
 * the smallest Y seen becomes the floor height. When the two heights differ by less than 0.1 and
 * the storey outline does not strictly contain the section outline, ContainsWithTolerance measures
 * how wide the uncovered part of the section is. An error is reported only if that width exceeds
 * TOLERANCE. The city-model overload runs the section check for every independent section
 * extraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /// <summary>
    /// Kat ve bağımsız bölüm dokunma kural doğrulaması. Bağımsız Bölümün alanı kat planı üzerinde olmalıdır.
    /// </summary>
    public sealed class StoreyTouchValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Largest accepted width, in coordinate units, of a section part lying outside the storey
        /// floor; ContainsWithTolerance compares its middle chord length against this value.
        /// </summary>
        private const double TOLERANCE = 0.001;

        public string Name => "storeyTouchValidator";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // Sections with no storey are skipped, and so are storeys whose ID starts with "CK".
            if(extraction.StoreyExtraction == null || extraction.StoreyExtraction.Storey == null)
                return;

            if (extraction.StoreyExtraction.Storey.Id != null && extraction.StoreyExtraction.Storey.Id.Value != null && extraction.StoreyExtraction.Storey.Id.Value.StartsWith("CK"))
                return;

            // Both floor searches must succeed; because of the && short-circuit, the section is
            // not searched when the storey search fails.
            if (FindStoreyFloorPolygon(
                extraction.StoreyExtraction.Storey,
                out Polygon storeyFloorPolygon,
                out double storeyFloorZ) &&
                FindISFloorPolygon(
                extraction.IndependentSection,
                out Polygon ISFloorPolygon,
                out double ISFloorZ))
            {
                // The floors must be at nearly the same height for the containment test to apply,
                // e.g. 3.00 against 3.05 is compared while 3.0 against 3.2 is skipped without
                // error.
                if (Math.Abs(ISFloorZ - storeyFloorZ) < 0.1)
                {
                    // If the strict NTS Contains succeeds, the check ends; only failures go on to
                    // the tolerant measure, whose width is placed in the message.
                    if (storeyFloorPolygon != null && ISFloorPolygon != null && !storeyFloorPolygon.Contains(ISFloorPolygon))
                    {
                        if (!ContainsWithTolerance(storeyFloorPolygon, ISFloorPolygon, out double errorAmount))
                        {
                            output.OutputError(
                                LocalizationManager.GetLocalizedWordForKey("LK_StoreyMustContainsIS", errorAmount.ToString()), 
                                GeneralUtilities.AddIDText(extraction.IndependentSection));
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false when there is no MultiSurface geometry or its polygons cannot be read, and
        /// true otherwise. The out polygon is the unioned outline, or null when the union is not a
        /// single Polygon.
        /// </summary>
        private bool FindStoreyFloorPolygon(Gml.CityObjectGroup storey, out Polygon polygon, out double floorHeight)
        {
            // Starting at double.MaxValue lets the first Y seen become the running minimum.
            floorHeight = double.MaxValue;
            polygon = null;

            if (storey == null || storey.Geometry == null || storey.Geometry.Element == null)
                return false;

            if (!(storey.Geometry.Element is Gml.MultiSurface))
                return false;

            
            Gml.MultiSurface multiSurface = storey.Geometry.Element as Gml.MultiSurface;

            if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Gml.Polygon> gmlPolygons))
            {
                List<Polygon> listOfPolygon = new List<Polygon>();
                for (int i = 0; i < gmlPolygons.Count; i++)
                {
                    List<Gml.SingleInnerClassNodeProperty<Gml.Point>> points = gmlPolygons[i].Exterior.Element.Points.Elements;
                    bool same = true;
                    // A polygon counts as horizontal only if every exterior point has exactly this
                    // first point's Y. The comparison is exact, so a point off by 1e-9 excludes
                    // the polygon, although its Y values still feed the minimum floor height.
                    double z = points[0].Element.Pos.Value.Y;
                    for (int j = 0; j < points.Count; j++)
                    {
                        if (points[j].Element.Pos.Value.Y < floorHeight)
                        {
                            floorHeight = points[j].Element.Pos.Value.Y;
                        }
                        if (points[j].Element.Pos.Value.Y != z)
                        {
                            same = false;
                        }
                    }

                    if (same)
                    {

                        // Polygons that fail conversion are left out of the union.
                        if (MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(gmlPolygons[i], out Polygon polygon1))
                        {
                            listOfPolygon.Add(polygon1);
                        }
                    }
                }
                // Adjacent horizontal pieces merge into one outline; if they stay disjoint the
                // union is a MultiPolygon and the cast yields null, which the caller treats as no
                // containment test.
                polygon = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(listOfPolygon.ToArray()) as Polygon;
            }
            else 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same reduction as FindStoreyFloorPolygon, applied to the section's Lod2Geometry.
        /// </summary>
        private bool FindISFloorPolygon(Gml.GenericCityObject independentSection, out Polygon polygon, out double floorHeight)
        {
            try
            {
                floorHeight = double.MaxValue;
                polygon = null;

                if (independentSection == null || independentSection.Lod2Geometry == null || independentSection.Lod2Geometry.Element == null)
                    return false;

                if (!(independentSection.Lod2Geometry.Element is Gml.MultiSurface))
                    return false;


                Gml.MultiSurface multiSurface = independentSection.Lod2Geometry.Element as Gml.MultiSurface;

                if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Gml.Polygon> gmlPolygons))
                {
                    List<Polygon> listOfPolygon = new List<Polygon>();
                    Polygon polygon1 = null;
                    for (int i = 0; i < gmlPolygons.Count; i++)
                    {
                        List<Gml.SingleInnerClassNodeProperty<Gml.Point>> points = gmlPolygons[i].Exterior.Element.Points.Elements;
                        bool same = true;
                        double y = points[0].Element.Pos.Value.Y;
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (floorHeight > points[j].Element.Pos.Value.Y)
                            {
                                floorHeight = points[j].Element.Pos.Value.Y;
                            }
                            if (points[j].Element.Pos.Value.Y != y)
                            {
                                same = false;
                            }
                        }

                        if (same)
                        {

                            MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(gmlPolygons[i], out polygon1);
                            listOfPolygon.Add(polygon1);
                        }
                    }

                    polygon = NetTopologySuite.Operation.Union.CascadedPolygonUnion.Union(listOfPolygon.ToArray()) as Polygon;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception is shown in a message box and then rethrown to the caller.
                System.Windows.Forms.MessageBox.Show(e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Measures how far the section sticks out of the storey. The intersection is reduced to
        /// its largest-area part, and the section minus that part is split into pieces. For each
        /// piece of at least 0.1 area, a line through the piece's vertex average is rotated in 3°
        /// steps, collecting the chord lengths it cuts. The sorted chord at index ceil(n/2) stands
        /// for the piece's width, and the first piece whose width exceeds TOLERANCE returns false
        /// with that width.
        /// </summary>
        private bool ContainsWithTolerance(Polygon storeyPolygon, Polygon ISPolygon, out double errorAmount)
        {
            Geometry intersection = storeyPolygon.Intersection(ISPolygon);
            if (intersection is GeometryCollection)
            {
                var geometries = (intersection as GeometryCollection).Geometries;
                var maxArea = geometries[0];

                for (int i = 1; i < geometries.Length; i++)
                {
                    if (geometries[i].Area > maxArea.Area)
                    {
                        maxArea = geometries[i];
                    }
                }

                intersection = maxArea;
            }

            // A line intersection means the shapes only share an edge, which is accepted with zero
            // error.
            if (intersection is LineString)
            {
                errorAmount = 0;
                return true;
            }

            Geometry intersectionDifference = null;

            try
            {
                intersectionDifference = ISPolygon.Difference(intersection);
            }
            catch (TopologyException)
            {
                // For floating values like 30.999999999999996 we can ignore attempts of difference, since the intersect geometry and IS perimeter will be same.
                errorAmount = 0;
                return true;
            }

 

            // An empty difference means the largest intersection part covers the whole section.
            if (intersectionDifference.IsEmpty)
            {
                errorAmount = 0;
                return true;
            }

            Geometry[] intersectionDifferenceItems = null;

            // A single geometry is wrapped in a one-element array so that the loop below handles
            // both cases.
            if (intersectionDifference is GeometryCollection)
            {
                var geometryCollection = intersectionDifference as GeometryCollection;
                intersectionDifferenceItems = geometryCollection.Geometries;
            }
            else
            {
                intersectionDifferenceItems = new Geometry[1];
                intersectionDifferenceItems[0] = intersectionDifference;
            }

            for (int i = 0; i < intersectionDifferenceItems.Length; i++)
            {
                var intersectionDifferenceItem = intersectionDifferenceItems[i];
                // Line pieces have no area and are ignored.
                if (intersectionDifferenceItem is LineString)
                {
                    continue;
                }

                // Slivers under 0.1 square units are ignored, however long they are.
                if (intersectionDifferenceItem.Area < 0.1)
                {
                    continue;
                }

                // determines center of the intersectionDifferenceItem
                NetTopologySuite.Geometries.Coordinate coordinateSum = new NetTopologySuite.Geometries.Coordinate(0, 0);
                // The plain average of the coordinates is used as the centre; for a polygon, the
                // repeated closing vertex is counted twice.
                int coordendatClassesLength = intersectionDifferenceItem.Coordinates.Length;
                for (int j = 0; j < coordendatClassesLength; j++)
                {
                    coordinateSum.X += intersectionDifferenceItem.Coordinates[j].X;
                    coordinateSum.Y += intersectionDifferenceItem.Coordinates[j].Y;
                }
                coordinateSum.X /= coordendatClassesLength;
                coordinateSum.Y /= coordendatClassesLength;

                // determine distance of intersectionDifferenceItem's envelope distance to center
                var envelopeCoordinates = intersectionDifferenceItem.Envelope.Coordinates;
                double maxDistanceToCenter = 0;
                for (int j = 0; j < envelopeCoordinates.Length; j++)
                {
                    double dist = envelopeCoordinates[j].Distance(coordinateSum);
                    if (dist > maxDistanceToCenter)
                    {
                        maxDistanceToCenter = dist;
                    }
                }
                // Adding 1 makes the half-length exceed the distance to every envelope corner, so
                // both ends of each test line lie outside the piece.
                maxDistanceToCenter = maxDistanceToCenter + 1;

                // rotate console line segment in 180 degreee
                List<double> errorAmounts = new List<double>();
                // Angles 0, 3, …, 177 give 60 directions; 180 would repeat the line at 0.
                for (double angle = 0; angle < 180; angle = angle + 3)
                {
                    double angleRadian = (angle * Math.PI) / 180;

                    Coordinate coordinate1 = new Coordinate(coordinateSum.X + maxDistanceToCenter * Math.Cos(angleRadian), coordinateSum.Y + maxDistanceToCenter * Math.Sin(angleRadian));
                    Coordinate coordinate2 = new Coordinate(coordinateSum.X - maxDistanceToCenter * Math.Cos(angleRadian), coordinateSum.Y - maxDistanceToCenter * Math.Sin(angleRadian));

                    // determine the intersection distances
                    LineString lineString = new LineString(new Coordinate[] { coordinate1, coordinate2 });

                    Geometry lineStringIntersection = lineString.Intersection(intersectionDifferenceItem);
                    // Intersection coordinates are paired as (0,1), (2,3), …, and each pair is
                    // taken as the two ends of one chord; an odd trailing coordinate is dropped.
                    for (int j = 0; j < lineStringIntersection.Coordinates.Length - 1; j = j + 2)
                    {
                        errorAmounts.Add(lineStringIntersection.Coordinates[j].Distance(lineStringIntersection.Coordinates[j+1]));
                    }
                }

                errorAmounts.Sort();
                if(errorAmounts.Count > 0)
                {
                    // Example: 60 sorted chord lengths select index 30, the upper middle value, so
                    // no single long diagonal or short corner cut decides the width on its own.
                    var errorAmount1 = errorAmounts[(int)Math.Ceiling(errorAmounts.Count * 0.5)];

                    // Widths up to 0.001 pass; the first piece over that value decides the result,
                    // and later pieces are not examined.
                    if (errorAmount1 >TOLERANCE)
                    {
                        errorAmount = errorAmount1;
                        return false;
                    }
                }
            }

            errorAmount = 0;
            return true;
        }
    }
}
