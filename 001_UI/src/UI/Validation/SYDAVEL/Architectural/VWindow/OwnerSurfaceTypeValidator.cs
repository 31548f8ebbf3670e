/*
 * Checks that each window sits in a wall or an interior wall surface and reports it otherwise. A
 * failing window also has its DoGeometricValidations flag cleared. StoreySuitabilityValidator's
 * city-model overload reads that flag to skip the window, so the flag only affects checks that run
 * after this one.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class OwnerSurfaceTypeValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "ownerSurfaceType";

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            // A window with no owner surface fails in the same way as one placed in any other
            // surface type.
            if(extraction.Surface == null || !(extraction.Surface is WallSurface || extraction.Surface is InteriorWallSurface))
            {
                extraction.DoGeometricValidations = false; // Eğer Pencere duvar içinde yerleşmiyorsa geometrik kontroller yapılmaz geometrik kontrol hataları çok yer kaplıyor
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_WindowMustPlaceWall"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
                Validate(extraction.WindowExtractions[i], output);
        }
    }
}
