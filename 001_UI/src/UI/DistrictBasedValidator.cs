/*
 * Loads one CityGML file per input, reduces each to a single two-dimensional footprint polygon and
 * reports pairs of footprints whose overlap is too large. The constructor parses every file up
 * front into an array. Validate then builds the footprints and compares every unordered pair once.
 * Overlap above five percent is reported as an error, and above a tenth of a percent as a warning.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using UI.Localization;
using UI.Validation.Core.Output;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Geometry = NetTopologySuite.Geometries.Geometry;
using LinearRing = NetTopologySuite.Geometries.LinearRing;
using Polygon = NetTopologySuite.Geometries.Polygon;

namespace UI
{
    public sealed class DistrictBasedValidator
    {
        /// <summary>
        /// Holds one parsed document per input file, in the same order as the array given to the
        /// constructor.
        /// </summary>
        private CityGmlDocument[] gmlDocuments;

        public DistrictBasedValidator(FileInfo[] fileInfos)
        {
            CollectGmls(fileInfos);
        }

        public void Validate(ValidationFileOutput output)
        {
            ValidateGeometryIntersection(output);
        }

        private void ValidateGeometryIntersection(ValidationFileOutput output)
        {
            Polygon[] polygons = GetFootPrintPolygons();

            // The inner loop starts at i + 1, so each pair is checked once and no polygon is
            // compared with itself.
            for (int i = 0; i < polygons.Length - 1; i++)
            {
                for (int j = i + 1; j < polygons.Length; j++)
                {
                    // A file whose footprint could not be built as a single polygon is left out of
                    // every pair.
                    if (polygons[i] == null || polygons[j] == null)
                    {
                        continue;
                    }
                    Geometry intersectionGeom = polygons[i].Intersection(polygons[j]);
                    // Overlap is measured against the mean of the two areas. For example, areas
                    // 100 and 60 give 80; an intersection of 8 gives 10 percent.
                    double halfArea = (polygons[i].Area + polygons[j].Area) * 0.5;
                    double percentage = intersectionGeom.Area / halfArea * 100;
                    // The error check comes first, so a pair is reported once, either as an error
                    // or as a warning. That 10 percent example is an error, and 3 percent would be
                    // a warning.
                    if (percentage > 5)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PhotoBuildingsOverlap", new[] { polygons[i].UserData as string, polygons[j].UserData as string, percentage.ToString(CultureInfo.InvariantCulture) }), "İlçe bazlı kontrol.");
                    }
                    else if (percentage > 0.1)
                    {
                        output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_PhotoBuildingsOverlap", new[] { polygons[i].UserData as string, polygons[j].UserData as string, percentage.ToString(CultureInfo.InvariantCulture) }), "İlçe bazlı kontrol.");
                    }
                }
            }
        }

        private Polygon[] GetFootPrintPolygons()
        {
            Polygon[] polygons = new Polygon[gmlDocuments.Length];
            for (int i = 0; i < gmlDocuments.Length; i++)
            {
                polygons[i] = GetFootPrintPolygon(gmlDocuments[i]);
            }
            return polygons;
        }

        private Polygon GetFootPrintPolygon(CityGmlDocument document)
        {
            List<CityModel> ValidationCityModels = document.FindDocumentObjectsOfType<CityModel>();
            List<SingleInnerClassNodeProperty<AbstractFeature>> Buildings = ValidationCityModels[0].CityObjectMembers.Elements;
            List<Polygon> polygons = new List<Polygon>();
            string buildingId = string.Empty;
            for (int j = 0; j < Buildings.Count; j++)
            {
                // Only members whose Id starts with "FB_" contribute surfaces. If several match,
                // buildingId keeps the last one.
                if (Buildings[j].Element.Id.HasValue && Buildings[j].Element.Id.Value.StartsWith("FB_"))
                {
                    AbstractGML building = Buildings[j].Element as Building;
                    buildingId = building.Id.Value;
                    List<SingleInnerClassNodeProperty<Gml.AbstractSurface>> Surfaces = (building as Building).Lod0FootPrint.Element.SurfaceMembers.Elements;
                    for (int i = 0; i < Surfaces.Count; i++)
                    {
                        List<SingleInnerClassNodeProperty<Gml.Point>> Points = (Surfaces[i].Element as Gml.Polygon).Exterior.Element.Points.Elements;
                        Coordinate[] Coordinates = new Coordinate[Points.Count];
                        for (int k = 0; k < Points.Count; k++)
                        {
                            // The X and Z components of each position become the planar
                            // coordinates, so Y is dropped.
                            Coordinates[k] = new Coordinate(Points[k].Element.Pos.Value.X, Points[k].Element.Pos.Value.Z);
                        }
                        polygons.Add(new Polygon(new LinearRing(Coordinates)));
                    }
                }
            }
            // If the union is not a single Polygon, for example when the surfaces form disjoint
            // pieces, the cast yields null and this file is skipped in the comparison.
            Polygon polygon = CascadedPolygonUnion.Union(polygons.ToArray()) as Polygon;
            if (polygon != null)
            {
                // The building Id stored here is read back in ValidateGeometryIntersection to name
                // the overlapping buildings in messages.
                polygon.UserData = buildingId;
            }
            return polygon;
        }

        private void CollectGmls(FileInfo[] fileInfos)
        {
            gmlDocuments = new CityGmlDocument[fileInfos.Length];
            for (int i = 0; i < fileInfos.Length; i++)
            {
                gmlDocuments[i] = GetGmlDocument(fileInfos[i]);
            }
        }

        private CityGmlDocument GetGmlDocument(FileInfo fileInfo)
        {
            GmlDeserializationInformation Information = new GmlDeserializationInformation();
            XmlDocument Document = XmlDeserializationInformation.Load(fileInfo.FullName, Information);
            CityGmlDocument GmlDocument = new CityGmlDocument(true);
            GmlDocument.LoadFromDocument(Document, Information);
            return GmlDocument;
        }
    }
}
