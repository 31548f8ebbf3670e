/*
 * Checks the ids of the surfaces that form a building's LoD1 solid. Each member of the exterior
 * CompositeSurface must carry an id that starts with Lod1Poligon_ and continues with text that
 * parses as a Guid. Members are visited in order, and each failure writes one error naming the
 * building. The CityModelExtraction overload forwards to the building overload.
 */
using Gml;
using System.Collections.Generic;
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class Lod1IDValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "lod1IDs";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // Only a Lod1Solid whose element is a Solid is checked; otherwise nothing is reported.
            // The code below expects the exterior to be a CompositeSurface with a member list and
            // resolved member elements.
            if (extraction.Building.Lod1Solid != null && extraction.Building.Lod1Solid.Element is Solid)
            {
                Solid lod1Solid = extraction.Building.Lod1Solid.Element as Solid;
                CompositeSurface compositeSurface = lod1Solid.Exterior.Element as CompositeSurface;
                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = compositeSurface.SurfaceMembers.Elements;
                for (int i = 0; i < surfaceMembers.Count; i++)
                {
                    // A missing id gives LK_IDMissingOnPolygon, and the prefix and Guid checks run
                    // only for ids that exist.
                    if (surfaceMembers[i].Element.Id == null || surfaceMembers[i].Element.Id.Value == null)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), GeneralUtilities.AddIDText(extraction.Building));
                    }
                    else
                    {

                        // The prefix must match exactly, including case and the trailing
                        // underscore.
                        if (!surfaceMembers[i].Element.Id.Value.StartsWith("Lod1Poligon_"))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Lod1Poligon_"), GeneralUtilities.AddIDText(extraction.Building));
                        }
                        else
                        {
                            // The prefix ends in the first underscore, so index 1 is the text
                            // after it. For example, "Lod1Poligon_abc" yields "abc", while
                            // "Lod1Poligon_a_b" yields only "a".
                            string polygonLod1Guid = surfaceMembers[i].Element.Id.Value.Split('_')[1];
                            if (!Guid.TryParse(polygonLod1Guid, out _))
                            {
                                output.OutputError(GeneralErrors.NotValidMessage("GUID "), GeneralUtilities.AddIDText(extraction.Building));
                            }
                        }
                    }

                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
