/*
 * Checks that each independent section in a city model has an entrance attribute and no more than
 * one value for it, reporting at most one error per section.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /* RULE: Bağımsız Bölüm Objesinde bir adet “Giriş” (entrance) genel özniteliği olmalıdır.  */
    public class EntrancePropertyValidator : 
        IValidator<IndependentSectionExtraction>,
        IValidator<CityModelExtraction>
    {
        public string Name => "entrance";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.Entrance == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // Only more than one value is reported, so an empty array passes here, unlike
            // validators that test Length != 1.
            if (extraction.ProjectProperties.Entrance.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        /// <summary>
        /// Applies the same check to every section, whatever the project type.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
