/*
 * Reports every generic attribute on a common-area room whose name is not one of three allowed
 * names, checking the string, integer, double and date attribute collections in turn. Each
 * offending attribute gives its own error, tagged with the room's raw id. A repeated allowed name
 * is not reported here.
 */
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class RedundantAttributesValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The allowed names, matched by List.Contains, so the match is exact and case-sensitive.
        /// </summary>
        private List<string> attributeNames = new List<string>
        {
            "storeyObjectReference",
            "commonAreaUsage",
            "calculatedArea"
        };
        public string Name => "redundantAttributes";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            // The raw id is passed as the feature reference, unlike the AddIDText form used by the
            // other checks.
            string featureID = extraction.Room.Id.Value;

            CheckAttributes(extraction.Room.StringAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.IntAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.DoubleAttributes.Values, output, featureID);
            CheckAttributes(extraction.Room.DateAttributes.Values, output, featureID);
        }

        /// <summary>
        /// Generic over the attribute type, so one loop serves all four typed collections through
        /// the shared Name of AbstractGenericAttribute.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, Output.IValidationOutput output, string featureID) where A: AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID);
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
