/*
 * Checks a building part's LOD0 footprint: it must exist, every surface member must be a polygon
 * whose ID starts with "Lod0FootPrint_", and there may be no more than three polygons. Each
 * violation is reported as an error through output. OutputSuccess is called at the end whether or
 * not errors were raised, and the city model overload repeats this for every building part
 * extraction.
 */
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class Lod0FootPrintValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Largest polygon count accepted. A footprint with 4 polygons is reported with the limit 3
        /// and the count 4 as message arguments.
        /// </summary>
        private const int POLYGON_COUNT_LIMIT = 3 ;
                        
        public string Name
        {
            get { return "lod0FootPrint"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            /// 	 Normal şartlarda her bina parçasının zemine  oturan bir geometrisi temel izidir.


            if (extraction.BuildingPart.Lod0FootPrint == null  || extraction.BuildingPart.Lod0FootPrint.Element == null)
            {
                // A missing footprint is reported and the member checks are skipped, but execution
                // still reaches OutputSuccess below.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else
            {
                int polygonCount = 0;
                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = extraction.BuildingPart.Lod0FootPrint.Element.SurfaceMembers.Elements;

                for (int index = 0; index < surfaceMembers.Count; index++)
                {
                    /// 	Temelin tanım geometrisi olarak nokta kümesi: 1. nokta = n. nokta olacak şekilde seçilen ana düzlemsel poligondan oluşur.
                    if (surfaceMembers[index].Element is Gml.Polygon)
                    {
                        // Only polygons are counted toward the limit; non-polygon members are
                        // reported but not counted.
                        polygonCount++;
                        /// 	 Temelin ve bütün boundedby geometrilerin ID olarak anılan prefix ve postfix değerlerine denk düşmesi gerekiyor.
                        if ((surfaceMembers[index].Element as Gml.Polygon).Id.Value == null || !(surfaceMembers[index].Element as Gml.Polygon).Id.Value.StartsWith("Lod0FootPrint_"))
                        {
                            // Reached when the ID value is null or lacks the prefix. Only the
                            // prefix is checked here, not the GUID that follows it.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Lod0FootPrint_"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                        }
                    }
                    else
                    {
                        // Non-polygon members are errors for the footprint.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), GeneralUtilities.AddIDText(extraction.BuildingPart));

                    }
                }
                if (polygonCount > POLYGON_COUNT_LIMIT)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonCountError", "Lod0FootPrint", POLYGON_COUNT_LIMIT.ToString(), polygonCount.ToString()), GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
            }

            // Called once per building part, even when errors were output above.
            output.OutputSuccess();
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
