/*
 * Reports every generic attribute on each independent section part's room whose name is not in the
 * fixed attributeNames list. String, int, double and date attributes are checked separately
 * through one generic CheckAttributes helper. Errors are keyed by the room's raw Id value rather
 * than its ID text. The CityModelExtraction overload runs this for every part.
 */
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    using UI.Localization;

    /// <summary>
    /// Validates Attribute names by [3.1.1-4 Koordinasyon Tablosu] (required only)
    /// ID - Definition
    /// 
    /// Room
    ///     relation: BuildingIndependentSectionPart (1) -> (n) BuildingIndependentSectionPart
    /// </summary>
    public sealed class RedundantAttributesValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// These are the allowed names. Matching is exact and case-sensitive through List.Contains,
        /// so a new attribute is accepted only once its name is added here.
        /// </summary>
        List<string> attributeNames = new List<string>
        {
            "independentSectionObjectReference",
            "partUsage",
            "geometrySuitability",
            "additionalNote",
            "planArea",
            "calculatedArea",
            "volume"
        };

        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "redundantAttributes";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // The raw id is passed unchanged as the feature id of every error below.
            string featureID = extraction.Room.Id.Value;

            CheckAttributes(extraction.Room.StringAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.IntAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.DoubleAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.DateAttributes.Values, output, featureID);
        }

        /// <summary>
        /// Each offending attribute is reported on its own, so two attributes with the same unknown
        /// name give two errors, and an empty list gives none.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A:Gml.AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if(!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID); 
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
