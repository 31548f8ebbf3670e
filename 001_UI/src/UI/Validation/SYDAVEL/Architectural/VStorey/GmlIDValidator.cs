using Gml;
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    /// <summary>
    /// Contains gml id property validation operations over storey (CityObjectGroup) element extractions.
    /// </summary>
    public sealed class GmlIDPropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "id";
            }
        }

        /// <summary>
        /// Checks run in order and at most one error is reported per storey: missing id, then wrong
        /// prefix, then a bad GUID part.
        /// </summary>
        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            // Gml id property of storey element (CityObjectGroup) must exist and must not be null.
            if (extraction.Storey.Id == null || extraction.Storey.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
            }
            else
            {
                // Gml id must start with K_ prefix to satisfy schema type.
                if (!extraction.Storey.Id.Value.StartsWith("K_"))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
                }
                else
                {
                    // Gml id must contain _ (underscore) operator after K_ prefix.
                    string idValue = extraction.Storey.Id.Value;

                    // Remain part of gml id must be valid GUID. (must consist of "-" and other requirements of GUID)
                    string id = idValue.Split('_')[1];
                    // Split('_')[1] is the text between the first and second underscore, so
                    // "K_abc_def" yields "abc", and anything after a second underscore is never
                    // checked.
                    Guid buildingId;
                    // Guid.TryParse also accepts hyphen-less, braced and parenthesised GUID forms,
                    // not only the hyphenated one.
                    if (!Guid.TryParse(id, out buildingId))
                    {
                        output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(extraction.Storey));
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
