/*
 * Requires each independent section's class value to be present and to equal "BagimsizBolum"
 * exactly. A missing value is reported as not found. Any other value produces a localized error
 * that quotes both the expected and the actual value. The city-model overload runs the per-section
 * check on every independent section extraction.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class ClassPropertyValidator : IValidator<IndependentSectionExtraction>,
                                                 IValidator<CityModelExtraction>
    {
        public string Name { get { return "class"; } }

        /// <summary>
        /// The only accepted class value. The comparison is ordinal and case-sensitive, so a value
        /// that differs only in letter case fails.
        /// </summary>
        private string classValue = "BagimsizBolum";

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            if (extraction.IndependentSection.Class.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else if (extraction.IndependentSection.Class.Value != classValue)
            {
                // The message arguments are ordered expected value first, then the value found.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", new string[] { classValue, extraction.IndependentSection.Class.Value }),
                                   extraction.IndependentSection.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}
