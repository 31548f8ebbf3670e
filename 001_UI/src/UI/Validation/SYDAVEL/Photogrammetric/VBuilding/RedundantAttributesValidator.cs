/*
 * Reports every generic attribute on a building whose name is not in a fixed list of allowed
 * names. The building overload scans the string, integer, double and date attribute collections in
 * turn with one generic helper, so each unlisted attribute yields its own error tagged with the
 * building ID. The city-model overload widens the allowed list for one project type before
 * forwarding the building.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class RedundantAttributesValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "RedundantAttributes";

        /// <summary>
        /// Names allowed on a building. Matching is exact and case-sensitive, because
        /// List&lt;string&gt;.Contains uses default string equality.
        /// </summary>
        private List<string> attributeNames = new List<string>()
        {
            "constructionID", "takbisPropertyIdentityNumber", "blockNumber", "parcelNumber",
            "tenderRegistrationNumber", "buildingType", "takbisNeighbourhoodReference", "roofProjectionArea",
            "ibbBuildingType", "ibbBuildingRoofType", "ibbBuildingCode", "ibbBuildingID", "ibbConstructionType",
            "ibbGlobalID", "ibbID", "ibbNeighbourhoodID",
            "ibbDistrictID", "ibbTenderRegistrationNumber", "ibbBuildingHeight", "ibbBuildingRoofType",
            "ibbSiteCooperativeName", "ibbUAVTCode"
        };

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            CheckAttributes<StringAttribute>(extraction.Building.StringAttributes.Values, output, extraction.Building.Id.Value);
            CheckAttributes<IntAttribute>(extraction.Building.IntAttributes.Values, output, extraction.Building.Id.Value);
            CheckAttributes<DoubleAttribute>(extraction.Building.DoubleAttributes.Values, output, extraction.Building.Id.Value);
            CheckAttributes<DateAttribute>(extraction.Building.DateAttributes.Values, output, extraction.Building.Id.Value);
        }

        /// <summary>
        /// Serves all four attribute kinds through the AbstractGenericAttribute constraint, which
        /// supplies the Name being looked up. An empty collection reports nothing.
        /// </summary>
        private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                if (!attributeNames.Contains(attributes[i].Name))
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_RedundantAttributeError", attributes[i].Name), featureID);
                 }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Only the F2023 project type also accepts maksIdentityNumber. The name is added
            // before the building check reads the list.
            if (extraction.MaksProjectType == ValidationMaksProjectType.F2023)
            {
                attributeNames.Add("maksIdentityNumber");
            }
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
