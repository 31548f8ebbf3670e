/*
 * Checks that every polygon id in a building's LOD0 footprint and roof edge carries the matching
 * prefix followed by a GUID. Validate first stores the building's id text in the buildingID field,
 * then calls Lod0Validate for each MultiSurface that is present. Lod0Validate reads that field for
 * every error, so it relies on Validate having just run for the same building. Each polygon gets
 * at most one error: a missing id, a wrong prefix, or a GUID part that does not parse.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    /// <summary>
    /// Lod0 Id'lerinin olup olmadığını ve format stringlerinin doğru olup olmadığını kontrol ediyor.
    /// </summary>
    public sealed class Lod0IDValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Shared by Validate and Lod0Validate and overwritten on each Validate call, so an
        /// instance holds the id text of the building it validated last.
        /// </summary>
        private string buildingID;
        /// <summary>
        /// İsimlendirme
        /// </summary>
        public string Name => "lod0IDs";
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            buildingID = GeneralUtilities.AddIDText(extraction.Building);
            if (extraction.Building.Lod0FootPrint != null && extraction.Building.Lod0FootPrint.Element != null)
            {
                // The prefix passed here is what each footprint polygon id must start with.
                Lod0Validate(extraction.Building.Lod0FootPrint.Element, "Lod0FootPrint_", output);
            }

            if (extraction.Building.Lod0RoofEdge != null && extraction.Building.Lod0RoofEdge.Element != null)
            {
                Lod0Validate(extraction.Building.Lod0RoofEdge.Element, "Lod0RoofEdge_", output);
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
        /// <summary>
        /// Runs once per MultiSurface, with the prefix that belongs to that geometry.
        /// </summary>
        private void Lod0Validate(MultiSurface multiSurface, string prefix, IValidationOutput output)
        {
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
            for (int i01 = 0; i01 < surfaceMembers.Count; i01++)
            {
                if (surfaceMembers[i01].Element.Id == null || surfaceMembers[i01].Element.Id.Value == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), buildingID);
                }
                else
                {
                    // For an id "Lod0FootPrint_X", the footprint prefix passes and the GUID check
                    // runs on "X". The same id under the roof edge fails here and is reported with
                    // LK_PolygonIDError, which names the expected prefix.
                    if (!surfaceMembers[i01].Element.Id.Value.StartsWith(prefix))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", prefix), buildingID);
                    }

                    else
                    {
                        // Both prefixes end with their only underscore, so index 1 is the text
                        // after the prefix, up to any further underscore.
                        string polygonGuid = surfaceMembers[i01].Element.Id.Value.Split('_')[1];
                        if (!Guid.TryParse(polygonGuid, out _))
                        {
                            output.OutputError(GeneralErrors.NotValidMessage("GUID "), buildingID);
                        }
                    }
                }
            }
        }
    }
}
