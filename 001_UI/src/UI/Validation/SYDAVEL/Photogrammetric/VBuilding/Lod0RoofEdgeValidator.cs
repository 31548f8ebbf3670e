/*
 * Checks a building's LoD0 roof-edge multi-surface in the same way as the footprint check: it must
 * be present, every member must lie inside the model envelope, polygon ids must start with
 * "Lod0RoofEdge_", and there may be no more than three polygons. The envelope is stored by the
 * CityModelExtraction overload before it delegates to the building overload.
 */
using Gml;
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class Lod0RoofEdgeValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod0RoofEdge";

        /// <summary>
        /// Used both for the id prefix test and in the message that names the expected prefix.
        /// </summary>
        private string prefix = "Lod0RoofEdge_";

        private Envelope envelope;

        private const int POLYGON_COUNT_LIMIT = 3;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.Lod0RoofEdge == null || extraction.Building.Lod0RoofEdge.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                int polygonTotalCount = 0;
                var surfaceMembers = extraction.Building.Lod0RoofEdge.Element.SurfaceMembers.Elements;
                for (int i = 0; i < surfaceMembers.Count; i++)
                {
                    // Every member is tested against the envelope before its type is looked at.
                    if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[i].Element, envelope))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[i].Element.Id.Value), GeneralUtilities.AddIDText(extraction.Building));
                    }

                    if (surfaceMembers[i].Element is Polygon)
                    {
                        polygonTotalCount++;
                        if ((surfaceMembers[i].Element as Polygon).Id.Value == null || !(surfaceMembers[i].Element as Polygon).Id.Value.StartsWith(prefix))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", prefix), GeneralUtilities.AddIDText(extraction.Building));
                        }
                    }
                    else
                    {
                        // Unlike the footprint check, a non-polygon member here produces only a
                        // warning; it is still not added to the polygon count.
                        output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
                // Example: three polygons pass, while a fourth makes the count 4 and the message
                // reports limit 3 against count 4.
                if (polygonTotalCount > POLYGON_COUNT_LIMIT)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonCountError", "Lod0RoofEdge", POLYGON_COUNT_LIMIT.ToString(), polygonTotalCount.ToString()), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            envelope = extraction.Model.BoundedBy.Element;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
