/*
 * Checks a door's LOD4 geometry. It must have a lod4MultiSurface holding a MultiSurface with no
 * srsName. That surface must hold exactly one polygon with no interior rings. The exterior ring's
 * ID must be "DoorLinearRing_" followed by a GUID. Each structural failure sets
 * DoGeometricValidations to false, so that later geometric checks, such as the outer door pairing,
 * skip the door. On success the single polygon is stored in extraction.Polygon for those checks.
 * Ring-ID errors do not clear the flag.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class Lod4MultiSurfaceValidator :
        IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "lod4MultiSurface"; }
        }

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            if (extraction.Door.Lod4MultiSurface == null)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Door.AddIDText());
            }
            else if (extraction.Door.Lod4MultiSurface.Element == null)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod4MultiSurface"), extraction.Door.AddIDText());
            }
            else
            {
                var ms = extraction.Door.Lod4MultiSurface.Element;

                // Only an srsName that is present and has a value counts as an error. Processing
                // continues afterwards, so the polygon can still be stored even though the flag is
                // now off.
                if (ms.SrsName != null)
                {
                    if (ms.SrsName.HasValue)
                    {
                        extraction.DoGeometricValidations = false;
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Door.AddIDText());
                    }
                }

                var list = new List<Polygon>();
                // The out call replaces the empty list. A false result means no polygons could be
                // read from the MultiSurface.
                if (ms.GetGmlPolygonsOfMultiSurface(out list))
                {
                    // Both zero polygons and two or more polygons fail this check.
                    if (list.Count != 1)
                    {
                        extraction.DoGeometricValidations = false;
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowConsistOfOnlyOnePolygon"), extraction.Door.AddIDText());
                    }
                    else
                    {
                        // An interior ring counts only when the ring list exists and is non-empty.
                        if (list[0].Interiors.Elements != null &&
                            list[0].Interiors.Elements.Count > 0)
                        {
                            extraction.DoGeometricValidations = false;
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowPolygonHasInterior"), extraction.Door.AddIDText());
                        }
                        else
                        {
                            // The polygon is stored before the ring ID is checked, so a bad ring
                            // ID does not block the geometric checks that come later.
                            extraction.Polygon = list[0];
                            if (list[0].Exterior != null && list[0].Exterior.Element != null)
                                if (list[0].Exterior.Element.Id.HasValue)
                                {
                                    if (list[0].Exterior.Element.Id.Value.StartsWith("DoorLinearRing_"))
                                    {
                                        // Takes the text after the prefix up to the next
                                        // underscore. For example, "DoorLinearRing_x_y" gives "x".
                                        var guidText = list[0].Exterior.Element.Id.Value.Split('_')[1];
                                        if (!Guid.TryParse(guidText, out var _))
                                        {
                                            output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Door.AddIDText());
                                        }
                                    }
                                    else
                                    {
                                        // An exterior ring ID without the expected prefix gets its
                                        // own error. An exterior ring with no ID is not reported.
                                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DoorRingIDError"), extraction.Door.AddIDText());
                                    }
                                }
                        }
                    }
                }
                else
                {
                    extraction.DoGeometricValidations = false;
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonNotFoundInMS"), extraction.Door.AddIDText());

                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
                Validate(extraction.DoorExtractions[i], output);
        }
    }
}
