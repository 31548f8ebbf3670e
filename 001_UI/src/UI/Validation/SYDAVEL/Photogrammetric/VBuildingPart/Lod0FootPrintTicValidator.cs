/*
 * Compares the height of a building part's LOD0 footprint with the highest point of its LOD2
 * terrain intersection, and reports an error when the intersection rises more than 0.001 above the
 * footprint. Only the first curve of the intersection is read, together with the first exterior
 * point of the first footprint polygon. Parts without a footprint or a terrain intersection, or
 * with an empty curve list, produce no output. The city model overload repeats the check for every
 * building part extraction.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class Lod0FootPrintTicValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "footPrintTIC"; }
        }
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            /// 	Temel düzeyi için gml:MultiSurface geometrisinin         üzerindeki zeminle kesişim altitude değeri ile aynı olup         olmadığı (Varsa: Tolerans Değeri: 1mm) zeminle kesişimi olanlar için lod2 TerrainIntersection Altitude değeri ile kıyaslama yapılacağı
            if (extraction.BuildingPart.Lod0FootPrint != null && extraction.BuildingPart.Lod0FootPrint.Element != null)
            {
                /// Yapı kesiminin lod2 Terrainintersection y değeri ile Lod0FootPrint yüksekliği tolerance a göre kontrol edilecek.
                /// Yapı kesiminden gelen y 
                if (extraction.BuildingPart.Lod2TerrainIntersection != null && extraction.BuildingPart.Lod2TerrainIntersection.Element != null)
                {
                    // Because this starts at 0, intersection points with negative Y never raise
                    // maxY, so in that case maxY stays 0.
                    double maxY = 0;

                    MultiCurve multiCurve = extraction.BuildingPart.Lod2TerrainIntersection.Element;
                    List<SingleInnerClassNodeProperty<AbstractCurve>> curves = multiCurve.CurveMembers.Elements;

                    if (curves.Count == 0)
                        return;
                    // Only the first curve member is scanned, and it is read as a LineString.
                    LineString curve = curves[0].Element as LineString;
                    List<SingleInnerClassNodeProperty<Gml.Point>> points = curve.Points.Elements;
                    for (int i0 = 0; i0 < points.Count; i0++)
                    {
                        if (points[i0].Element.Pos.Value.Y > maxY)
                        {
                            maxY = points[i0].Element.Pos.Value.Y;
                        }
                    }
                    double minY = (extraction.BuildingPart.Lod0FootPrint.Element.SurfaceMembers.Elements[0].Element as Gml.Polygon).Exterior.Element.Points.Elements[0].Element.Pos.Value.Y;
                    // The test is one-sided. With maxY 10.0025 and a footprint Y of 10.001, the
                    // difference 0.0015 exceeds 0.001 and an error is reported. A footprint above
                    // the intersection gives a negative difference and passes.
                    if (maxY - minY > 0.001)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_FootPrintTICError"), GeneralUtilities.AddIDText(extraction.BuildingPart));

                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int index = 0; index < extraction.BuildingPartExtractions.Count; index++)
            {
                Validate(extraction.BuildingPartExtractions[index], output);
            }
        }
    }
}
