/*
 * Reports each string, int, double and date generic attribute on the building whose name is not in
 * an allowed list, raising one error per offending attribute with the building's ID as context.
 * The allowed list is a field that Validate extends with MAKS-related names, depending on the
 * extraction's project type. Only after that are the four attribute collections checked in turn.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using Gml;
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Validator to check redundant GG attributes.
    /// </summary>
    public sealed class RedundantAttributesValidator : IValidator<CityModelExtraction>
    {
        // ATTRIBUTES

        private List<string> attributeNames = new List<string>()
        {
            "constructionID",
            "takbisPropertyIdentityNumber",
            "blockNumber",
            "parcelNumber",
            "tenderRegistrationNumber",
            "buildingType",
            "geometrySuitability",
            "architecturalPlanID",
            "additionalNote",
            "takbisNeighbourhoodReference",
            "totalIndependentSectionCount",
            "elevatorCount",
            "roofProjectionArea",
            "buildingHeight",
            "architecturalProjectConfirmationDate"
        };

        /// <summary>
        /// Validator name.
        /// </summary>
        public string Name { get { return "redundantAttributes"; } }

        /// <summary>
        /// Validate extraction and report outputs.
        /// </summary>
        /// <param name="extraction">The extraction to be validated.</param>
        /// <param name="output">The output to be reported.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // M2020 allows one extra name, while M2023 and Continuity allow two; any other project
            // type is checked against the base names only.
            if (extraction.MaksProjectType == ValidationMaksProjectType.M2020)
            {
                attributeNames.Add("maksIdentityNumber");
            }
            else if (extraction.MaksProjectType == ValidationMaksProjectType.M2023 || extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                attributeNames.Add("maksIdentityNumber");
                attributeNames.Add("maksIntegrationState");
            }

            // The building's raw ID is passed as the error context here, rather than the AddIDText
            // form used by the other validators in this namespace.
            string featureID = extraction.BuildingExtraction.Building.Id.Value;
            CheckAttributes<StringAttribute>(extraction.BuildingExtraction.Building.StringAttributes.Values, output, featureID);
            CheckAttributes<IntAttribute>(extraction.BuildingExtraction.Building.IntAttributes.Values, output, featureID);
            CheckAttributes<DoubleAttribute>(extraction.BuildingExtraction.Building.DoubleAttributes.Values, output, featureID);
            CheckAttributes<DateAttribute>(extraction.BuildingExtraction.Building.DateAttributes.Values, output, featureID);
        }

        /// <summary>
        /// The method is generic over the attribute type so one loop serves all four collections;
        /// it relies only on Name from AbstractGenericAttribute.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                // List.Contains uses case-sensitive ordinal equality for strings, so "BlockNumber"
                // would be reported even though "blockNumber" is allowed. Repeated attributes with
                // an allowed name are never reported by this check.
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID);
                }
            }
        }
    }
}
