/*
 * Converts GML multi-surfaces and polygons into NetTopologySuite polygons by dropping one axis.
 * GetNTSPolygonsOfGmlPolygon keeps X and Z, and GetNTSPolygonsOfGmlPolygonYZ keeps Y and Z.
 * GetNtsPolygonsOfMultiSurface walks the surface members, converts each Gml.Polygon with the XZ
 * form and collects the results, while GetGmlPolygonsOfMultiSurface collects the Gml polygons
 * without converting them. Each method assigns its out parameter before any check, so a false
 * result still leaves an empty list or null rather than an unassigned value.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;

namespace UI.Validation.Utility {
  public static class MultiSurfaceUtilities {
    /// <summary>
    /// Returns false only when the member list is null or empty. It returns true even when no
    /// member is a polygon or every conversion fails, so callers must also check the list count.
    /// </summary>
    public static bool GetNtsPolygonsOfMultiSurface(MultiSurface multiSurface, out List<Polygon> polygons) {
      polygons = new List<Polygon>();

      if (multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null || multiSurface.SurfaceMembers.Elements.Count == 0) return false;

      List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
      for (int i = 0; i < surfaceMembers.Count; i++) {
        // Members that are other surface types, or null, fail this test and are skipped without
        // affecting the result.
        if (surfaceMembers[i].Element is Gml.Polygon) {
          Polygon polygon = null;
          bool success = GetNTSPolygonsOfGmlPolygon(surfaceMembers[i].Element as Gml.Polygon, out polygon);
          if (success) {
            if (polygon != null) { polygons.Add(polygon); }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Unlike the NTS version, this also returns false when the members hold no Gml.Polygon at all.
    /// </summary>
    public static bool GetGmlPolygonsOfMultiSurface(this MultiSurface multiSurface, out List<Gml.Polygon> polygons) {
      polygons = new List<Gml.Polygon>();

      if (multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null || multiSurface.SurfaceMembers.Elements.Count == 0) return false;

      List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
      for (int i = 0; i < surfaceMembers.Count; i++) {
        if (surfaceMembers[i].Element is Gml.Polygon) {
          polygons.Add(surfaceMembers[i].Element as Gml.Polygon);
        }
      }
      if (polygons.Count == 0) return false;
      return true;
    }

    /// <summary>
    /// Projects onto the XZ plane, so the point (1,5,2) becomes the coordinate (1,2) and Y is
    /// discarded. Returns false if anything on the path from the polygon to its exterior point list
    /// is null, or if no exterior point has a position.
    /// </summary>
    public static bool GetNTSPolygonsOfGmlPolygon(Gml.Polygon gmlPolygon, out Polygon polygon) {
      polygon = null;
      if (gmlPolygon == null) return false;
      if (gmlPolygon.Exterior == null) return false;
      if (gmlPolygon.Exterior.Element == null) return false;
      if (gmlPolygon.Exterior.Element.Points == null) return false;
      if (gmlPolygon.Exterior.Element.Points.Elements == null) return false;

      List<Coordinate> exteriorCoords = new List<Coordinate>();
      List<SingleInnerClassNodeProperty<Gml.Point>> exteriors = gmlPolygon.Exterior.Element.Points.Elements;
      for (int i = 0; i < exteriors.Count; i++) {
        // Unusable points are dropped instead of failing the whole polygon, so the ring keeps the
        // remaining points in their order.
        if (exteriors[i] == null || exteriors[i].Element == null || exteriors[i].Element.Pos == null) { continue; }

        Point3D pos = exteriors[i].Element.Pos.Value;
        exteriorCoords.Add(new Coordinate(pos.X, pos.Z));
      }
      if (exteriorCoords.Count == 0) return false;

      List<LinearRing> interiorCoordsList = new List<LinearRing>();
      // interior rings
      if (gmlPolygon.Interiors != null && gmlPolygon.Interiors.Elements != null && gmlPolygon.Interiors.Elements.Count > 0) {
        List<SingleInnerClassNodeProperty<AbstractRing>> interiors = gmlPolygon.Interiors.Elements;
        for (int i = 0; i < interiors.Count; i++) {
          if (interiors[i].Element != null) {
            // Interior rings with no point list, or an empty one, are left out entirely. Within a
            // kept ring, points without a position are dropped.
            if (interiors[i].Element.Points != null && interiors[i].Element.Points.Elements != null && interiors[i].Element.Points.Elements.Count > 0) {
              List<SingleInnerClassNodeProperty<Gml.Point>> interior = interiors[i].Element.Points.Elements;
              List<Coordinate> interiorCoords = new List<Coordinate>();
              for (int j = 0; j < interior.Count; j++) {
                if (interior[j].Element != null && interior[j].Element.Pos != null) {
                  Point3D pos = interior[j].Element.Pos.Value;
                  interiorCoords.Add(new Coordinate(pos.X, pos.Z));
                }
              }
              interiorCoordsList.Add(new LinearRing(interiorCoords.ToArray()));
            }
          }
        }
      }
      // Selects the constructor with hole rings only when at least one interior ring survived the
      // filtering above.
      if (interiorCoordsList.Count > 0) {
        polygon = new Polygon(new LinearRing(exteriorCoords.ToArray()), interiorCoordsList.ToArray());
      }
      else {
        polygon = new Polygon(new LinearRing(exteriorCoords.ToArray()));
      }
      return true;
    }

    /// <summary>
    /// Same steps as the XZ form, but each point keeps Y and Z, so (1,5,2) becomes (5,2). A polygon
    /// lying in a plane of constant X, which the XZ form flattens to a line, keeps its area here.
    /// </summary>
    public static bool GetNTSPolygonsOfGmlPolygonYZ(Gml.Polygon gmlPolygon, out Polygon polygon) {
      polygon = null;
      if (gmlPolygon == null) return false;
      if (gmlPolygon.Exterior == null) return false;
      if (gmlPolygon.Exterior.Element == null) return false;
      if (gmlPolygon.Exterior.Element.Points == null) return false;
      if (gmlPolygon.Exterior.Element.Points.Elements == null) return false;

      List<Coordinate> exteriorCoords = new List<Coordinate>();
      List<SingleInnerClassNodeProperty<Gml.Point>> exteriors = gmlPolygon.Exterior.Element.Points.Elements;
      for (int i = 0; i < exteriors.Count; i++) {
        if (exteriors[i] == null || exteriors[i].Element == null || exteriors[i].Element.Pos == null) { continue; }

        Point3D pos = exteriors[i].Element.Pos.Value;
        exteriorCoords.Add(new Coordinate(pos.Y, pos.Z));
      }
      if (exteriorCoords.Count == 0) return false;

      List<LinearRing> interiorCoordsList = new List<LinearRing>();
      // interior rings
      if (gmlPolygon.Interiors != null && gmlPolygon.Interiors.Elements != null && gmlPolygon.Interiors.Elements.Count > 0) {
        List<SingleInnerClassNodeProperty<AbstractRing>> interiors = gmlPolygon.Interiors.Elements;
        for (int i = 0; i < interiors.Count; i++) {
          if (interiors[i].Element != null) {
            if (interiors[i].Element.Points != null && interiors[i].Element.Points.Elements != null && interiors[i].Element.Points.Elements.Count > 0) {
              List<SingleInnerClassNodeProperty<Gml.Point>> interior = interiors[i].Element.Points.Elements;
              List<Coordinate> interiorCoords = new List<Coordinate>();
              for (int j = 0; j < interior.Count; j++) {
                if (interior[j].Element != null && interior[j].Element.Pos != null) {
                  Point3D pos = interior[j].Element.Pos.Value;
                  interiorCoords.Add(new Coordinate(pos.Y, pos.Z));
                }
              }
              interiorCoordsList.Add(new LinearRing(interiorCoords.ToArray()));
            }
          }
        }
      }
      // As in the XZ form, holes are attached only when at least one interior ring was kept.
      if (interiorCoordsList.Count > 0) {
        polygon = new Polygon(new LinearRing(exteriorCoords.ToArray()), interiorCoordsList.ToArray());
      }
      else {
        polygon = new Polygon(new LinearRing(exteriorCoords.ToArray()));
      }
      return true;
    }
  }
}
