/*
 * Checks that a building carries exactly one takbisPropertyIdentityNumber value; the city-model
 * overload only forwards its building. The value itself is not checked here, although the
 * parcel-number and neighbourhood-reference validators read its first element.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class TakbisPropertyIdentityNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "takbisPropertyIdentityNumber";

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber == null)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            else if (extraction.ProjectProperties.TakbisPropertyIdentityNumber.Length != 1)
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
