/*
 * Compares the first TAKBIS property identity number in the project properties with the ZeminRef
 * value from the database information, and reports any mismatch with both values. The
 * CityModelExtraction overload stores the database value first and skips the whole check when that
 * value is 0.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class TakbisPropertyIdentityNumberDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "takbisPropertyIdentityNumber";

        /// <summary>
        /// Set by the CityModelExtraction overload; the comparison uses whatever value it last
        /// held.
        /// </summary>
        private long takbisPropertyIdentityNumberDB;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A null array, or a first value of -1, turns the check off.
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null &&
                extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != -1)
            {
                // A file value of 0 is accepted only when the database value is -1; for example,
                // file 0 against database 42 reports "0" against "42".
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == 0)
                {
                    if (-1 != takbisPropertyIdentityNumberDB)
                    {
                        output.OutputError(GeneralErrors.NotEqualWithDB(
                            extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString(),
                            takbisPropertyIdentityNumberDB.ToString(),
                            Name), GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
                else if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != takbisPropertyIdentityNumberDB)
                {
                    output.OutputError(GeneralErrors.NotEqualWithDB(
                        extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString(),
                        takbisPropertyIdentityNumberDB.ToString(),
                        Name), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            takbisPropertyIdentityNumberDB = extraction.BuildingExtraction.DatabaseInformation.ZeminRef;
            // With a database value of 0, no comparison is made at all.
            if (takbisPropertyIdentityNumberDB == 0) return;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
