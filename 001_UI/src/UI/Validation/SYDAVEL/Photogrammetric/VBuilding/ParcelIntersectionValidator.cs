using System.Collections.Generic;
using System.Linq;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.SYDAVEL.RestAPIElements;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    /// <summary>
    /// Sends each footprint surface to the parcel intersection service. The project's first
    /// block-parcel pair must be among the parcels returned.
    /// </summary>
    public sealed class ParcelIntersectionValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "parcelIntersection";

        private string srsName;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;
            // Without a footprint, block number or parcel number, nothing is checked or reported.
            if (building.Lod0FootPrint == null || building.Lod0FootPrint.Element == null || extraction.ProjectProperties.BlockNumber == null || extraction.ProjectProperties.ParcelNumber == null)
            {
                return;
            }

            MultiSurface footPrint = building.Lod0FootPrint.Element;
            // The footprint's own SRS wins, and the model envelope's SRS is the fallback. The EPSG
            // code is the text after the last colon, e.g. "EPSG:4326" gives 4326. A null or
            // unparsable SRS gives 0.
            string srs = footPrint.SrsName.HasValue ? footPrint.SrsName.Value : srsName;
            int.TryParse(srs?.Substring(srs.LastIndexOf(':') + 1), out int epsg);

            List<string> parcels = new List<string>();
            var surfaceMembers = footPrint.SurfaceMembers.Elements;
            for (int i = 0; i < surfaceMembers.Count; i++)
            {
                GMLPolygon polygon = new GMLPolygon
                {
                    polyid = GeneralUtilities.AddIDText(building),
                    EPSG = epsg,
                    coordinates = GeneralUtilities.GetPointsOfSurface(surfaceMembers[i].Element).Select(p => new Coordinate { x = p.X, y = p.Z }).ToList()
                };
                // A failed call adds no parcels. If every call fails, the not-found error below is
                // reported.
                if (PostMethods.IntersectParcel(polygon, out string[] blockNumbers, out string[] parcelNos))
                {
                    // The loop is bounded by blockNumbers, so parcelNos must be at least as long.
                    for (int j = 0; j < blockNumbers.Length; j++)
                    {
                        parcels.Add(blockNumbers[j] + "-" + parcelNos[j]);
                    }
                }
            }

            // Both sides use the form "block-parcel", e.g. "12-5", so they compare as plain
            // strings.
            string parcel = extraction.ProjectProperties.BlockNumber[0] + "-" + extraction.ProjectProperties.ParcelNumber[0];
            if (parcels.Count == 0)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ParcelIntersectionNotFound", parcel), GeneralUtilities.AddIDText(building));
            }
            else if (!parcels.Contains(parcel))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ParcelIntersectionNotMatch", parcel, string.Join(", ", parcels)), GeneralUtilities.AddIDText(building));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            srsName = extraction.Model.BoundedBy.Element.SrsName.Value;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
