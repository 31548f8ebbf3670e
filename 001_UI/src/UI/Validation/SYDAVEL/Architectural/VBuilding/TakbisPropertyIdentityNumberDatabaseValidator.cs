/*
 * Compares a building's first property identity number with the value in the database information
 * and reports both numbers on a mismatch. The CityModelExtraction overload sets that database
 * value from AnaTasinmazZeminRef and must run before the BuildingExtraction overload, which reads
 * it.
 */
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class TakbisPropertyIdentityNumberDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region IValidator Members

        public string Name
        {
            get { return "takbisPropertyIdentityNumber"; }
        }

        /// <summary>
        /// Database value for the current model; zero means no value, and the check is skipped.
        /// </summary>
        private long takbisPropertyIdentityNumberDB;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null)
            {
                // Only the first element is compared, and a missing property is not reported
                // anywhere in this class.
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != takbisPropertyIdentityNumberDB)
                {
                    output.OutputError(
                        GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString(), takbisPropertyIdentityNumberDB.ToString(), Name),
                        extraction.Building.AddIDText());
                }
            }
        }

        #endregion

        #region IValidator<CityModelExtraction> Members

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            takbisPropertyIdentityNumberDB = extraction.BuildingExtraction.DatabaseInformation.AnaTasinmazZeminRef;
            if (takbisPropertyIdentityNumberDB == 0)
                return;

            Validate(extraction.BuildingExtraction, output);
        }

        #endregion
    }
}
