/*
 * Checks every boundary entry of each common-area room: the entry must have an inner element and
 * an LOD4 multi-surface with no srsName value, and each surface member must be a polygon that lies
 * inside the model envelope and passes the decimal-digit check. The city-model overload stores the
 * model's envelope in a field before it loops over the rooms, so the per-room overload depends on
 * that call order. Called on its own, the per-room overload uses whatever envelope was stored
 * last, or null if none was. Most failures report an error and let the remaining checks go on.
 */
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.VCommonArea;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Gml;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class BoundedBysValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Shared between the two overloads, so it holds the envelope from the most recent
        /// city-model call.
        /// </summary>
        private Envelope envelope;
        public string Name => "boundedBy";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            // Without a boundary list nothing else can be checked, so one not-found error ends the
            // validation of this room.
            if(extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
                return;
            }

            var boundedBys = extraction.Room.BoundedBys.Elements;

            for (int i = 0; i < boundedBys.Count; i++)
            {
                // A null entry is reported and skipped, and the remaining entries are still
                // checked.
                if(boundedBys[i] == null || boundedBys[i].Element == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BoundedByHasNoInnerElement"), extraction.Room.AddIDText());
                    continue;
                }

                if (boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod4MSNotFoundInBoundarySurface", boundedBys[i].Element.GmlLocalName), extraction.Room.AddIDText());
                }
                else
                {
                    // Any srsName value on a boundary's multi-surface is an error.
                    if (boundedBys[i].Element.Lod4MultiSurface.Element.SrsName != null && boundedBys[i].Element.Lod4MultiSurface.Element.SrsName.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Room.AddIDText());
                    }
                }

                // The branch above only reports, so presence is tested again before walking the
                // members.
                if (boundedBys[i].Element.Lod4MultiSurface != null && boundedBys[i].Element.Lod4MultiSurface.Element != null)
                {
                    var surfaceMembers = boundedBys[i].Element.Lod4MultiSurface.Element.SurfaceMembers.Elements;

                    for (int j = 0; j < surfaceMembers.Count; j++)
                    {
                        // A null element also fails this test, and the conditional access then
                        // passes null as the id; skipping non-polygons keeps the envelope and
                        // digit checks to polygons only.
                        if (!(surfaceMembers[j].Element is Polygon))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface", surfaceMembers[j].Element?.Id.Value), extraction.Room.AddIDText());
                            continue;
                        }

                        if (!surfaceMembers[j].Element.IsSurfaceInEnvelope(envelope))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[j].Element.Id.Value), extraction.Room.AddIDText());
                        }

                        if (!surfaceMembers[j].Element.DoesAllPointsOfSurfaceHaveNDecimalDigits())
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), extraction.Room.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            // Must be set before the rooms are validated, because the per-room overload reads this
            // field.
            envelope = extraction.Model.BoundedBy.Element;

            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
