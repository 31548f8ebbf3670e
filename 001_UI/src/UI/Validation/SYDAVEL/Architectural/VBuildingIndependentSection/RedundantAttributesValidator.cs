/*
 * Reports every attribute on an independent section whose name is not in an allowed list. The list
 * starts with the base names in attributeNames. The city-model entry point extends it according to
 * the project type before checking each independent section in turn, so the per-section overload
 * sees only the base names unless the city-model overload has already run. String, integer, double
 * and date attributes are all checked the same way, and each unknown name produces its own error
 * tied to the section's feature ID.
 */
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /// <summary>
    /// CityModel içerisindeki bağımsız bölüm ve genel öznitelikleri standartta verilen tanımlarla uyumlu olmalıdır. Fazladan öznitelik girilip girilmediği kontrol edilir.
    /// </summary>
    public sealed class RedundantAttributesValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Allowed attribute names, shared by both overloads; List.Contains matches them by exact,
        /// case-sensitive string comparison.
        /// </summary>
        private List<string> attributeNames = new List<string>()
        {
             "geometrySuitability",
             "integrationState",
             "independentSectionNumber",
             "takbisPropertyIdentityNumber",
             "additionalNote",
             "independentSectionCardinalDirection",
             "independentSectionUsage",
             "partCount",
             "independentSectionPlanNetArea",
             "independentSectionPlanGrossArea",
             "independentSectionCalculatedArea",
             "blockName",
             "entrance"
        };

        public string Name => "redundantAttributes";


        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // The ID value is read directly, so the section needs an ID for this check.
            var featureID = extraction.IndependentSection.Id.Value;

            CheckAttributes(extraction.IndependentSection.StringAttributes.Values, output, featureID);
            CheckAttributes(extraction.IndependentSection.IntAttributes.Values, output, featureID);
            CheckAttributes(extraction.IndependentSection.DoubleAttributes.Values, output, featureID);
            CheckAttributes(extraction.IndependentSection.DateAttributes.Values, output, featureID);
        }

        /// <summary>
        /// Generic over the attribute type so that one loop serves all four typed collections; an
        /// unknown name that appears twice produces two errors.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey(
                            "LK_RedundantAttributeError",
                            attributes[i].Name
                            ),
                        featureID);
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Example: an M2023 project adds maksIdentityNumber, maksIntegrationState and
            // maksNumaratajIdentityNumber, so a section carrying maksNumaratajIdentityNumber is
            // accepted there but reported in an M2020 project. Project types other than these
            // three add nothing.
            if(extraction.MaksProjectType == ValidationMaksProjectType.M2020)
            {
                attributeNames.Add("maksIdentityNumber");
            }
            else if (extraction.MaksProjectType == ValidationMaksProjectType.M2023)
            {
                attributeNames.Add("maksIdentityNumber");
                attributeNames.Add("maksIntegrationState");
                attributeNames.Add("maksNumaratajIdentityNumber");
            }
            else if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                // Continuity adds propertyLot, registeredQuality and registeredInstallation on top
                // of the M2023 names; registeredFloorDefinition is not among them.
                attributeNames.Add("maksIdentityNumber");
                attributeNames.Add("maksIntegrationState");
                attributeNames.Add("maksNumaratajIdentityNumber");
                attributeNames.Add("propertyLot");
                attributeNames.Add("registeredQuality");
                attributeNames.Add("registeredInstallation");
            }

            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
