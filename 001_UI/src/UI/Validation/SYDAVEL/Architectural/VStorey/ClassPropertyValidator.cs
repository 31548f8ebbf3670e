/*
 * Checks that each storey's class is present and equals the fixed text held in classValue. A
 * missing or blank class is reported as not found, and any other value is reported as a mismatch.
 * The city-model overload runs the storey check on each storey extraction in turn.
 */
using NetTopologySuite.Geometries;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class ClassPropertyValidator : IValidator<StoreyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "class";
        /// <summary>
        /// This is the expected class text. The comparison below is exact and case-sensitive, so a
        /// value differing only in case fails.
        /// </summary>
        private string classValue = "Kat";

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            if(extraction.Storey.Class == null || string.IsNullOrWhiteSpace(extraction.Storey.Class.Value))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Storey));
            }
            else if(extraction.Storey.Class.Value != classValue)
            {
                // The message receives the expected value first and the found value second.
                output.OutputError(
                    LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", classValue, extraction.Storey.Class.Value),
                    UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Storey)
                    );
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
