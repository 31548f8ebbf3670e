/*
 * Reports each independent section in a city model that has no storey extraction, or whose storey
 * is null, as missing its parent storey.
 */
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class ParentStoreyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "parentStorey";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // Both a missing extraction and an extraction without a storey give the same not-found
            // message.
            if (extraction.StoreyExtraction == null || extraction.StoreyExtraction.Storey == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
