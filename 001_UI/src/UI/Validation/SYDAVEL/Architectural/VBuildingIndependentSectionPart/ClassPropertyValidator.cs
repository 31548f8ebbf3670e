/*
 * Requires the room of each independent section part to carry a class value equal to the
 * classValue field. A null Class gives a not-found error; otherwise a mismatch error quotes both
 * the expected and the actual value. The CityModelExtraction overload applies this to every part.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    /// <summary>
    /// Bina Bagimsiz Bolum Kisimlarinin class degeri BagimsizBolumKisim olmalı
    /// </summary>
    public sealed class ClassPropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        string classValue = "BagimsizBolumKisim";

        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "class";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.Class == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
            }
            else if (extraction.Room.Class.Value != classValue)
            {
                // The comparison is exact and ordinal, so a value that differs only in letter case
                // is still reported.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass",classValue, extraction.Room.Class.Value), extraction.Room.AddIDText());
            }

        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
