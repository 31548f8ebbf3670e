/*
 * Requires each door's owning surface to be a WallSurface or an InteriorWallSurface. If it is not,
 * the door is reported and DoGeometricValidations is set to false, so later geometric checks skip
 * the door.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class OwnerSurfaceTypeValidator :
        IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "ownerSurfaceType"; }
        }

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            // The `is` tests give false for a null surface, so a missing surface fails the same
            // way as a surface of the wrong type.
            var result = extraction.Surface is WallSurface || extraction.Surface is InteriorWallSurface;
            if (extraction.Surface == null || !result)
            {
                extraction.DoGeometricValidations = false;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DoorMustPlaceWall"), extraction.Door.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
                Validate(extraction.DoorExtractions[i], output);
        }
    }
}
