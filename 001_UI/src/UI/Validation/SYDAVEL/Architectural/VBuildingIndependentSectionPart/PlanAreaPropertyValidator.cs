/*
 * Checks that each independent section part has a single, valid PlanArea value. A null array is
 * reported as not found, and more than one value as a duplicate. A single value is invalid if it
 * is NaN, or if it is zero or negative, except for exactly -1, which is accepted. The city-model
 * overload applies this to every part in order, and each part gets at most one error.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class PlanAreaPropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "planArea";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.PlanArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else
            {
                double value = extraction.ProjectProperties.PlanArea[0];
                // The duplicate check comes before the value checks, so with several values only
                // the duplicate error is written.
                if (extraction.ProjectProperties.PlanArea.Length > 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                }
                else if (double.IsNaN(value))
                {
                    // NaN is tested separately because every comparison with NaN is false, so the
                    // range test below would let NaN pass.
                    output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                }
                else if (value != -1 && value <= 0.0f)
                {
                    // Exactly -1 is allowed, and any other value at or below zero is invalid. For
                    // example, -1 and 12.5 pass, while 0 and -2 fail. The 0.0f literal widens to
                    // exactly 0.0, so comparing it against a double is exact.
                    output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
