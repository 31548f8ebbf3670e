/*
 * Extension methods that read the 3D points of parsed GML polygons and rings and derive geometry
 * from them: a unit face normal from the first three exterior points, the mean of the exterior
 * points, and a two-vector basis lying in the polygon's plane. GetNthPoint feeds Create2DSpace,
 * and Get2DSpaceProjectedNTSPolygon takes that basis and uses GetPoint3Ds to turn every exterior
 * and interior point into a 2D coordinate by dot products. The result is a NetTopologySuite
 * polygon in the polygon's own plane.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;

namespace UI.Validation.Utility {
  public static class GmlElementExtensions {

    /// <summary>
    /// The normal is the normalized cross product of edge p0→p1 and edge p1→p2. For (0,0,0),
    /// (1,0,0), (1,1,0) the edges are (1,0,0) and (0,1,0), giving (0,0,1). A point whose element or
    /// Pos is null leaves its slot at the array's default value.
    /// </summary>
    public static Point3D? CalculateNormal(this Gml.Polygon polygon) {
      if (polygon.Exterior.Element != null && polygon.Exterior.Element is Gml.LinearRing) {
        Gml.LinearRing ring = polygon.Exterior.Element as Gml.LinearRing;
        if (ring.Points.Elements != null && ring.Points.Elements.Count > 0) {
          List<SingleInnerClassNodeProperty<Gml.Point>> points = ring.Points.Elements;
          Point3D[] part = new Point3D[3];
          for (int i = 0; i < 3; i++) {
            Gml.Point point = points[i].Element;
            if (point != null) {
              if (point.Pos != null) {
                part[i] = point.Pos.Value;
              }
            }
          }

          Point3D v1 = part[1] - part[0];
          Point3D v2 = part[2] - part[1];
          return Point3D.CrossReturnNormalized(v1, v2);
        }
      }
      return null;
    }

    /// <summary>
    /// The loop stops before the last point because a closed GML ring repeats its first point at
    /// the end, and the divisor is Count − 1 to match. For (0,0,0), (2,0,0), (2,2,0), (0,2,0),
    /// (0,0,0), the first four points sum to (4,4,0), and dividing by 4 gives (1,1,0).
    /// </summary>
    public static Point3D? CalculateCenter(this Gml.Polygon polygon) {
      if (polygon.Exterior.Element != null && polygon.Exterior.Element is Gml.LinearRing) {
        Gml.LinearRing ring = polygon.Exterior.Element as Gml.LinearRing;
        if (ring.Points.Elements != null && ring.Points.Elements.Count > 0) {
          Point3D center = new Point3D(0d, 0d, 0d);
          for (int i = 0; i < ring.Points.Elements.Count - 1; i++) {
            Point3D point = ring.Points.Elements[i].Element.Pos.Value;
            center += point;
          }
          center /= (double)(ring.Points.Elements.Count - 1);
          return center;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns null when the polygon or its exterior is null, when the exterior is not a
    /// LinearRing, or when the indexed element is null. The index itself is used without a range
    /// check.
    /// </summary>
    public static Point3D? GetNthPoint(this Gml.Polygon polygon, int index) {
      if (polygon != null && polygon.Exterior.Element != null) {
        Gml.LinearRing ring = polygon.Exterior.Element as Gml.LinearRing;
        if (ring != null && ring.Points.Elements.Count > 0) {
          List<SingleInnerClassNodeProperty<Gml.Point>> points = ring.Points.Elements;
          if (points[index].Element != null) {
            return points[index].Element.Pos.Value;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// A null ring gives an empty list, and null point elements are skipped, so the list can be
    /// shorter than the ring.
    /// </summary>
    public static List<Point3D> GetPoint3Ds(this Gml.AbstractRing ring) {
      List<Point3D> point3Ds = new List<Point3D>();
      if (ring != null && ring.Points.Elements.Count > 0) {
        var points = ring.Points.Elements;
        for (int i = 0; i < points.Count; i++) {
          if (points[i].Element != null) {
            point3Ds.Add(points[i].Element.Pos.Value);
          }
        }
      }
      return point3Ds;
    }

    /// <summary>
    /// basis[0] is the unit direction of the first edge. basis[1] is the cross product of basis[0]
    /// with the face normal, so it lies in the plane at a right angle to basis[0]. If any of the
    /// first three points is missing, both entries keep their default value.
    /// </summary>
    public static Point3D[] Create2DSpace(this Gml.Polygon polygon) {
      Point3D[] basis = new Point3D[2];

      Point3D? p1 = GetNthPoint(polygon, 0);
      Point3D? p2 = GetNthPoint(polygon, 1);
      Point3D? p3 = GetNthPoint(polygon, 2);

      if (p1.HasValue && p2.HasValue && p3.HasValue) {
        Point3D pp1 = p1.Value;
        Point3D pp2 = p2.Value;
        Point3D pp3 = p3.Value;
        Point3D normal = Point3D.CrossReturnNormalized(pp2 - pp1, pp3 - pp2);
        basis[0] = (pp2 - pp1).Normalized;
        basis[1] = Point3D.CrossReturnNormalized(basis[0], normal);
      }
      return basis;
    }

    /// <summary>
    /// Each point p becomes (p·space[0], p·space[1]), so any offset along the normal is dropped.
    /// With basis (1,0,0) and (0,1,0), the point (3,4,7) maps to (3,4). The space argument is
    /// expected to hold at least two vectors, as returned by Create2DSpace.
    /// </summary>
    public static Polygon Get2DSpaceProjectedNTSPolygon(this Gml.Polygon polygon, Point3D[] space) {
      List<Point3D> exteriorRing = GetPoint3Ds(polygon.Exterior.Element);
      List<List<Point3D>> interiorRings = new List<List<Point3D>>();
      if (polygon.Interiors.Elements.Count > 0) {
        for (int i = 0; i < polygon.Interiors.Elements.Count; i++) {
          interiorRings.Add(GetPoint3Ds(polygon.Interiors.Elements[i].Element));
        }
      }

      int exteriorCount = exteriorRing.Count;
      Coordinate[] exteriorCoords = new Coordinate[exteriorCount];
      for (int i = 0; i < exteriorCount; i++) {
        exteriorCoords[i] = new Coordinate(Point3D.Dot(exteriorRing[i], space[0]), Point3D.Dot(exteriorRing[i], space[1]));
      }

      int interiorCount = interiorRings.Count;
      Coordinate[][] interiorCoords = new Coordinate[interiorCount][];
      for (int i = 0; i < interiorCount; i++) {
        interiorCoords[i] = new Coordinate[interiorRings[i].Count];
        // j holds the ring's point count and k walks the points.
        for (int j = interiorRings[i].Count, k = 0; k < j; k++) {
          interiorCoords[i][k] = new Coordinate(Point3D.Dot(interiorRings[i][k], space[0]), Point3D.Dot(interiorRings[i][k], space[1]));
        }
      }

      LinearRing[] interiorLRs = new LinearRing[interiorCount];
      for (int i = 0; i < interiorCount; i++) {
        interiorLRs[i] = new LinearRing(interiorCoords[i]);
      }

      // The rings keep their point order, closing point included, and the interior rings become
      // the holes of the returned polygon.
      return new Polygon(new LinearRing(exteriorCoords), interiorLRs);
    }
  }
}
