/*
 * Requires each room installation to have a class property whose value equals a fixed expected
 * string. A missing class is reported as not found, and a different value is reported with both
 * the expected and the actual value. The CityModelExtraction overload applies this to each
 * interior extraction.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class ClassPropertyValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The comparison with this value is an ordinary string inequality, so it is exact and
        /// case-sensitive.
        /// </summary>
        private string classValue = "BagimsizBolumKisimIcYapi";
        public string Name => "class";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            // A null class and a wrong value are exclusive outcomes, so each installation gets at
            // most one class error.
            if (extraction.RoomInstallation.Class == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else if (extraction.RoomInstallation.Class.Value != classValue)
            {
                // The message carries the expected value first and the actual value second.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.RoomInstallation.Class.Value), extraction.RoomInstallation.AddIDText());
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
