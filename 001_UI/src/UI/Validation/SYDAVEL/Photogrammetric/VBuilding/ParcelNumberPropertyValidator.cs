/*
 * Checks that a building carries exactly one parcel number, written in upper case, and then
 * cross-checks it against the first takbisPropertyIdentityNumber value. The checks form one
 * else-if chain, so at most one error is reported per building. The city-model overload only
 * forwards its building.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class ParcelNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "parcelNumber";

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.ParcelNumber == null)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            else if (extraction.ProjectProperties.ParcelNumber.Length > 1)
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
            else if (!extraction.ProjectProperties.ParcelNumber[0].IsAllUpperCased())
                output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.Building.AddIDText());
            else
            {
                // The cross check runs only when the identity number is present and its first
                // value is not 0. For example, an identity number of -1 with a parcel number of
                // "12" reports the error, while a parcel number of "-1" passes.
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null && extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != 0)
                {
                    if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1 && extraction.ProjectProperties.ParcelNumber[0] != "-1")
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TakbisParcelNoMinusOne"), extraction.Building.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
