/*
 * Checks a window's lod4MultiSurface and prepares it for later geometric checks. It has to hold a
 * MultiSurface without srsName, made of exactly one polygon with no interior rings, and that
 * polygon is then stored on the extraction. Each geometry failure sets DoGeometricValidations to
 * false. CheckOuterWindowsValidator reads that flag before using a window's Polygon, so this
 * validator has to run on a window first. The exterior ring id, when present, is checked for the
 * "WindowLinearRing_" prefix and a GUID after it.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class Lod4MultiSurfaceValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "lod4MultiSurface";
            }
        }

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            if (extraction.Window.Lod4MultiSurface == null)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Window.AddIDText());
                return;
            }

            var element = extraction.Window.Lod4MultiSurface.Element;

            if (element == null)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod4MultiSurface"), extraction.Window.AddIDText());
                return;
            }

            // Unlike the other failures, this one does not return, so the polygon checks still run
            // and Polygon may still be set while the flag stays false.
            if (element.SrsName != null && element.SrsName.HasValue)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Window.AddIDText());
            }

            List<Polygon> polygons = new List<Polygon>();

            if (!element.GetGmlPolygonsOfMultiSurface(out polygons))
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonNotFoundInMS"), extraction.Window.AddIDText());
                return;
            }

            // Both zero and several polygons fail here, for example a window built from two
            // triangles.
            if (polygons.Count != 1)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowConsistOfOnlyOnePolygon"), extraction.Window.AddIDText());
                return;
            }

            if (polygons[0].Interiors.Elements != null && polygons[0].Interiors.Elements.Count > 0)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowPolygonHasInterior"), extraction.Window.AddIDText());
                return;
            }

            // Reached only after every structural check above has passed.
            extraction.Polygon = polygons[0];

            // A missing exterior ring or ring id produces no error, and the ring id errors below
            // leave DoGeometricValidations unchanged.
            if (polygons[0].Exterior != null && polygons[0].Exterior.Element != null)
            {
                if (polygons[0].Exterior.Element.Id.HasValue)
                {
                    if (polygons[0].Exterior.Element.Id.Value.StartsWith("WindowLinearRing_"))
                    {
                        // As in the gml:id check, only the segment between the first and second
                        // underscore is parsed.
                        var guid = polygons[0].Exterior.Element.Id.Value.Split('_')[1];
                        System.Guid result;
                        if (!System.Guid.TryParse(guid, out result))
                        {
                            output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Window.AddIDText());
                        }
                    }
                    else
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowRingIDError"), extraction.Window.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
            {
                Validate(extraction.WindowExtractions[i], output);
            }
        }
    }
}
