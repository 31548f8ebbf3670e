/*
 * Checks that each independent section has exactly one independentSectionNumber value. A null
 * array is reported as not found and more than one value as a duplicate. The city-model overload
 * runs this for every independent section extraction.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using Gml;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class IndependentSectionNumberPropertyValidator : IValidator<IndependentSectionExtraction>,
                                                               IValidator<CityModelExtraction>
    {
        public string Name { get { return "independentSectionNumber"; } }

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            if (extraction.ProjectProperties.IndependentSectionNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else if (extraction.ProjectProperties.IndependentSectionNumber.Length > 1)
            {
                // An empty array matches neither branch and raises nothing. Only null counts as
                // missing.
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                // Each section is checked, with no filtering by database information or storey.
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}
