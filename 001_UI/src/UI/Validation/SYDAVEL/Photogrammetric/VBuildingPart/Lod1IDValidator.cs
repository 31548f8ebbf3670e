/*
 * Checks that each inline surface member of a building part's LOD1 solid has an id made of the
 * prefix Lod1Poligon_ and a GUID. Each bad id is written as an error against the building part's
 * id text. The building-part overload does the checking, and the city-model overload runs it over
 * every building-part extraction in list order. Nothing is written when all ids pass. Nothing is
 * written either when the LOD1 element is absent or is not a solid with a composite-surface
 * exterior.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
using System;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    /// <summary>
    /// Bina Bölüm geometrisinin LOD1 Patch IDleri kontrol eden sınıf
    /// </summary>
    public sealed class Lod1IDValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Doğrulayıcının adını döndürür.
        /// </summary>
        public string Name => "lod1IDs";

        /// <summary>
        /// Bina Bölüm geometrisinin LOD1 Patch IDleri kontrolünü yapan fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingPart.Lod1Solid != null && extraction.BuildingPart.Lod1Solid.Element != null)
            {
                // A non-Solid element gives null here, and the null-conditional then makes surface
                // null as well, so such a part ends at the silent return below.
                Solid solid               = extraction.BuildingPart.Lod1Solid.Element as Solid;
                CompositeSurface surface  = solid?.Exterior.Element as CompositeSurface;

                if (surface == null)
                {
                    return;
                }

                var surfaceMembers        = surface.SurfaceMembers.Elements;

                for (int loop = 0; loop < surfaceMembers.Count; loop++)
                {
                    // A member without an id gets one error and is skipped with continue, so the
                    // prefix and GUID checks never receive a null string.
                    if (surfaceMembers[loop].Element.Id == null ||
                        surfaceMembers[loop].Element.Id.Value == null)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"),
                            GeneralUtilities.AddIDText(extraction.BuildingPart));
                        continue;
                    }

                    string idValue = surfaceMembers[loop].Element.Id.Value;

                    // Kural: id="Lod1Poligon_{GUID}" olmalı
                    if (!idValue.StartsWith("Lod1Poligon_"))
                    {
                        // The prefix is passed to the localized message as its argument, so the
                        // text can show the expected form.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", new[] { "Lod1Poligon_" }),
                            GeneralUtilities.AddIDText(extraction.BuildingPart));
                        continue;
                    }

                    // GUID parçasını al
                    string guidPart = idValue.Split(new[] { '_' })[1];

                    // GUID doğrulama
                    if (!Guid.TryParse(guidPart, out _))
                    {
                        // Guid.TryParse accepts the standard GUID layouts, with or without hyphens
                        // or braces, and the parsed value is thrown away.
                        output.OutputError(GeneralErrors.NotValidMessage("GUID "),
                            GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                }
            }
        }

        /// <summary>
        /// Bina Bölüm geometrisinin LOD1 Patch IDleri kontrolünü yapan fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Every part writes to the same output, so messages come out grouped per part in list
            // order.
            for (int loop = 0; loop < extraction.BuildingPartExtractions.Count; loop++)
            {
                Validate(extraction.BuildingPartExtractions[loop], output);
            }
        }
    }
}
