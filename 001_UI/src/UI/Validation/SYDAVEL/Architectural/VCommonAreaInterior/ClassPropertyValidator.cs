/*
 * Checks that each common-area installation carries a class property whose value is exactly the
 * expected class string. The model-level overload visits each common-area interior extraction. The
 * per-installation overload reports a missing class as not found, and any other value as invalid,
 * quoting both the expected and the actual value.
 */
using UI.Validation.Core;
using UI.Localization;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class ClassPropertyValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        private string classValue = "OrtakAlanIcYapi";

        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.CommonAreaInstallation.Class == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
            else
            {
                // This is plain string inequality, so the comparison is ordinal and
                // case-sensitive; a value that differs only in case or by surrounding spaces is
                // reported.
                if (extraction.CommonAreaInstallation.Class.Value != classValue)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.CommonAreaInstallation.Class.Value), extraction.CommonAreaInstallation.AddIDText());
                }
            }
        }

        public string Name => "class";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
