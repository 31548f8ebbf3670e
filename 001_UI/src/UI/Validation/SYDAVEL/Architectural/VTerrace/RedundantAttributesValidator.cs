/*
 * Reports every generic attribute on a terrace whose name is not in a fixed list of five allowed
 * names, checking the string, int, double and date attribute lists in turn. Errors carry the
 * terrace's raw gml ID rather than the AddIDText form used by the other validators. The
 * CityModelExtraction overload runs this for every terrace extraction.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class RedundantAttributesValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Names are matched exactly with List.Contains, which is case-sensitive, so "PlanArea"
        /// would be reported.
        /// </summary>
        private List<string> attributeNames = new List<string> { "independentSectionObjectReference", "geometrySuitability", "additionalNote", "planArea", "calculatedArea" };

        public string Name => "redundantAttributes";

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            string featureID = extraction.Terrace.Id.Value;

            // Tüm attribute türlerini kontrol et
            CheckAttributes(extraction.Terrace.StringAttributes.Values, output, featureID);
            CheckAttributes(extraction.Terrace.IntAttributes.Values, output, featureID);
            CheckAttributes(extraction.Terrace.DoubleAttributes.Values, output, featureID);
            CheckAttributes(extraction.Terrace.DateAttributes.Values, output, featureID);
        }

        /// <summary>
        /// The generic constraint lets one loop serve all four attribute lists. An unlisted name
        /// that appears twice yields two errors, while a listed name that appears twice is not
        /// reported here.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID);
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
