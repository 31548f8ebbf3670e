/*
 * Reports every generic attribute on a storey whose name is not in the allowed list held in
 * attributeNames. The storey check passes each of the four typed attribute collections (string,
 * int, double and date) to the generic CheckAttributes. CheckAttributes emits one error per
 * unknown attribute and uses the storey id as the location. The city-model overload repeats this
 * for each storey.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class RedundantAttributesValidator : IValidator<StoreyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "redundantAttributes";

        /// <summary>
        /// These are the allowed names. Contains compares exactly and case-sensitively, so a name
        /// differing only in case is reported.
        /// </summary>
        private List<string> attributeNames = new List<string>()
        {
            "storeyNumber",
            "storeyUsage",
            "independentSectionCount"
        };
        
        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            string featureID = extraction.Storey.Id.Value;
            CheckAttributes(extraction.Storey.StringAttributes.Values, output, featureID);
            CheckAttributes(extraction.Storey.IntAttributes.Values, output, featureID);
            CheckAttributes(extraction.Storey.DoubleAttributes.Values, output, featureID);
            CheckAttributes(extraction.Storey.DateAttributes.Values, output, featureID);
        }
        
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                // An unknown name that appears several times produces one error per occurrence,
                // not one per name.
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID);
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
