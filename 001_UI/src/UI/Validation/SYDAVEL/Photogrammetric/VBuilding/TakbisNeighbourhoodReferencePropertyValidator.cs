/*
 * Checks that a building has exactly one takbisNeighbourhoodReference value and cross-checks it
 * against the first takbisPropertyIdentityNumber value. The checks form one else-if chain, so at
 * most one error is reported per building. The city-model overload only forwards its building.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class TakbisNeighbourhoodReferencePropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "takbisNeighbourhoodReference";

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisNeighbourhoodReference == null)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            else if (extraction.ProjectProperties.TakbisNeighbourhoodReference.Length > 1)
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
            else
            {
                // Skipped when the identity number is absent or its first value is 0. With an
                // identity number of -1, a reference of 5 reports LK_TakbisNeighborNoMinusOne,
                // while a reference of -1 passes.
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null && extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != 0)
                {
                    if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1 && extraction.ProjectProperties.TakbisNeighbourhoodReference[0] != -1)
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TakbisNeighborNoMinusOne"), extraction.Building.AddIDText());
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
