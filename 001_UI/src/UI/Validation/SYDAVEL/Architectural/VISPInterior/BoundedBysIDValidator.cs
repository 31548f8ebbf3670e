/*
 * Runs the shared polygon-ID and linear-ring-ID controls on every surface that bounds a room
 * installation. The room's ID text is passed along so that reported errors point back to the
 * installation. The CityModelExtraction overload applies this to each interior extraction in turn.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class BoundedBysIDValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByIDs";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            // When there is no boundedBy data, nothing is checked and nothing is reported.
            if(extraction.RoomInstallation.BoundedBys == null || extraction.RoomInstallation.BoundedBys.Elements == null)
                return;

            var elements = extraction.RoomInstallation.BoundedBys.Elements;
            for (int i = 0; i < elements.Count; i++)
            {
                if (elements[i] == null || elements[i].Element == null)
                    continue;

                // The two controls take the ID text in different argument positions: first for the
                // polygon control and last for the ring control. The ring control receives the
                // surface's LOD4 multi-surface rather than the surface itself.
                GeneralSurfaceControls.PolygonIDControl(extraction.RoomInstallation.AddIDText(), elements[i].Element, output);
                GeneralSurfaceControls.LinearRingIDControl(elements[i].Element.Lod4MultiSurface.Element, output, extraction.RoomInstallation.AddIDText());
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }
    }
}
