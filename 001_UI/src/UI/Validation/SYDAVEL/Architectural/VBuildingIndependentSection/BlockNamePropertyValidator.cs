/*
 * Checks the blockName attribute on every independent section of a city model. The project type
 * decides how strict the check is. Continuity projects use ValidateLite, which also rejects an
 * empty name; every other type uses Validate, which checks only that exactly one value exists.
 * Each section gets at most one error.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /*
	 *  RULE: Bağımsız Bölüm Objesinde bir adet “Blok Adı” (blockName) genel özniteliği olmalıdır.
     *  RULE: Bağımsız Bölüm Objesinde bir adet “Blok Adı” (blockName) genel özniteliği olmalıdır ve değeri boş bırakılmamalıdır.
	 */

    public sealed class BlockNamePropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "blockName";

        /// <summary>
        /// Reports a missing attribute or a count other than one; an empty string passes here.
        /// </summary>
        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if(extraction.ProjectProperties.BlockName == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // An empty array also lands here and gets the duplicate message.
            if(extraction.ProjectProperties.BlockName.Length != 1 )
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        public void ValidateLite(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BlockName == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            if (extraction.ProjectProperties.BlockName.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            // Runs only after the count check, so index 0 is known to exist; an empty or null name
            // is reported with the same not-found message as a missing attribute.
            if (string.IsNullOrEmpty(extraction.ProjectProperties.BlockName[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Only Continuity uses the stricter check; every other project type, including unknown
            // ones, goes through the else branch.
            if(extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    ValidateLite(extraction.IndependentSectionExtractions[i], output);
                }
            }
            else
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }
}
