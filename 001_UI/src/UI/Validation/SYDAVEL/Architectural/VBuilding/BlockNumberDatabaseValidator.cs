/*
 * Compares a building's first block-number value with the block number held in the city model's
 * database information and reports an error when they differ. The city-model Validate must run
 * first. It stores the database value in blockNumberDB and skips everything when that value is
 * null. Otherwise it calls the building overload, which reads the field.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Architectural model asamasini dogrulamak icin implement edilen validator sinifi.
    /// </summary>
    public sealed class BlockNumberDatabaseValidator : IValidator<CityModelExtraction>, IValidator<BuildingExtraction>
    {
        /// <summary>
        /// Carries the database value from the city-model overload to the building overload.
        /// </summary>
        private string blockNumberDB = null;

        public string Name
        {
            get => "blockNumber";
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BlockNumber != null)
            {
                // Only the first value is compared, and "0" and "-1" are exempt. For example,
                // ["12"] against a database value of "13" reports NotEqualWithDB, while ["-1"]
                // reports nothing.
                if (extraction.ProjectProperties.BlockNumber[0] != "0" && extraction.ProjectProperties.BlockNumber[0] != "-1")
                {
                    if (extraction.ProjectProperties.BlockNumber[0] != blockNumberDB)
                    {
                        output.OutputError(GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.BlockNumber[0], blockNumberDB, Name), extraction.Building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            blockNumberDB = extraction.BuildingExtraction.DatabaseInformation.AdaNo;
            if (blockNumberDB == null)
                return;
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
