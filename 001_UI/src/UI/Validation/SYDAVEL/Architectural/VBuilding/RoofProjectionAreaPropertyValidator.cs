/*
 * Checks a building's roof projection area property and reports a missing value, more than one
 * value, or a single value that is zero, negative or NaN. The CityModelExtraction overload simply
 * passes its building on.
 */
using System;
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class RoofProjectionAreaPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region IValidator Members

        public string Name
        {
            get { return "roofProjectionArea"; }
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A null value gives the not-found error, {5, 6} gives the duplicate error, {0} or
            // {NaN} gives the not-valid error, and {42.5} passes.
            double[] values = extraction.ProjectProperties.RoofProjectionArea;
            if (values == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else if (values.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
            }
            else if (values[0] <= 0 || Double.IsNaN(values[0]))
            {
                output.OutputError(GeneralErrors.NotValidMessage(this.Name), extraction.Building.AddIDText());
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
