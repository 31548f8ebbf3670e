/*
 * Checks the polygon IDs inside a building part's LOD0 footprint and roof edge multisurfaces. Each
 * ID must be present, start with the matching prefix and carry a GUID after the first underscore.
 * Validate stores the part's ID text in a field and then calls Lod0Validate once for each
 * multisurface that is present; Lod0Validate reads that field for every error it outputs. The city
 * model overload runs this for every building part extraction.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Localization;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using Gml;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class Lod0IDValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "lod0IDs"; }
        }

        /// <summary>
        /// Holds the ID text of the building part currently being validated. Validate must set it
        /// before calling Lod0Validate, and each call overwrites it.
        /// </summary>
        private string buildingID;

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            /// 	Temel ve Çatı boyutu poligonları özgün olmalıdır.
            /// 	Bütün ID formatları aşağıda paylaşılmıştır.
            /// {PREFIX} = MultiSurface elemanının kendi içindeki SingleInnerClassNodeProperty olarak nitelendireceğimiz olan AbstractSurface değerlerine atanan ön ek değerleri.
            /// Validasyonlar aşağıda anlatıldığı şekilde yapılacak.
            /// Örnek: Ön eki: "Lod0FootPrint_" ise ID Lod0FootPrint_7d8f004d-4ee1-49be-b97a-c0083bf19663 olmalı
            /// Prefix Gml:MultiSurface/gml:SurfaceMember/AbstractSurface Örnek ID
            /// “Lod0FootPrint_” Lod0FootPrint_7d8f004d-4ee1-49be-b97a-c0083bf19663
            /// “Lod0RoofEdge_” Lod0RoofEdge_cb61d3cf-0a9a-489c-ae64-af49cda8e97d

            buildingID = GeneralUtilities.AddIDText(extraction.BuildingPart);
            if (extraction.BuildingPart.Lod0FootPrint != null && extraction.BuildingPart.Lod0FootPrint.Element != null)
            {
                // Footprint and roof edge are checked independently, and an absent one is skipped
                // without any report.
                Lod0Validate(extraction.BuildingPart.Lod0FootPrint.Element, "Lod0FootPrint_", output);
            }
            if (extraction.BuildingPart.Lod0RoofEdge != null && extraction.BuildingPart.Lod0RoofEdge.Element != null)
            {
                Lod0Validate(extraction.BuildingPart.Lod0RoofEdge.Element, "Lod0RoofEdge_", output);
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int index = 0; index < extraction.BuildingPartExtractions.Count; index++)
            {
                Validate(extraction.BuildingPartExtractions[index], output);
            }
        }

        private void Lod0Validate(MultiSurface multiSurface, string prefix, IValidationOutput output)
        {
            var polygonList = multiSurface.SurfaceMembers.Elements;
            for (int index = 0; index < polygonList.Count; index++)
            {
                // Each polygon yields at most one error, because a missing ID or a wrong prefix
                // moves on to the next member before the GUID test.
                if (polygonList[index].Element.Id == null || polygonList[index].Element.Id.Value == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), buildingID);
                    continue;
                }
                if (!polygonList[index].Element.Id.Value.StartsWith(prefix))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", prefix), buildingID);
                    continue;/// Alttaki mantıksal olarak çalışmayacak.
                }
                // The text between the first and second underscores is parsed. "Lod0RoofEdge_abc"
                // gives "abc", which fails, and "Lod0FootPrint_x_y" gives only "x".
                string readingID = polygonList[index].Element.Id.Value.Split('_')[1];
                System.Guid guid;
                if (!System.Guid.TryParse(readingID, out guid))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID "), buildingID);
                }
            }
        }
    }
}
