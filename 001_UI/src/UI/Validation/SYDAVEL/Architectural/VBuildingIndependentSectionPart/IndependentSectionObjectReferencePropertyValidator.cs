/*
 * Checks that each independent section part carries exactly one IndependentSectionObjectReference
 * value, and that the extraction is linked to an existing independent section. The city-model
 * overload runs the check on every part in list order. The reference string itself is never
 * compared; only whether a linked IndependentSectionExtraction with a non-null IndependentSection
 * exists.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class IndependentSectionObjectReferencePropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "independentSectionObjectReference";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // A null reference array produces a not-found error, and the link check is skipped.
            if (extraction.ProjectProperties.IndependentSectionObjectReference == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else
            {
                string value = extraction.ProjectProperties.IndependentSectionObjectReference[0];
                // With more than one value, a duplicate error is written and the method returns,
                // so the link check does not run.
                if (extraction.ProjectProperties.IndependentSectionObjectReference.Length > 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                    return;
                }
                else if (extraction.IndependentSectionExtraction == null || extraction.IndependentSectionExtraction.IndependentSection == null)
                {
                    // Reached only with a single value. It reports a missing link between this
                    // part and an independent section.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ReferencedISNotFound"), GeneralUtilities.AddIDText(extraction.Room));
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
