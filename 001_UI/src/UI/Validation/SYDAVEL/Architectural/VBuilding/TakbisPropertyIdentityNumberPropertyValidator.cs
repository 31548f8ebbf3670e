/*
 * Checks that a building's property identity number property is present and holds exactly one
 * value, reporting a not-found or duplicate error otherwise. The CityModelExtraction overload
 * simply forwards its building.
 */
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class TakbisPropertyIdentityNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region IValidator Members

        public string Name
        {
            get { return "takbisPropertyIdentityNumber"; }
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else if (extraction.ProjectProperties.TakbisPropertyIdentityNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
            }
        }

        #endregion

        #region IValidator<CityModelExtraction> Members

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion
    }
}
