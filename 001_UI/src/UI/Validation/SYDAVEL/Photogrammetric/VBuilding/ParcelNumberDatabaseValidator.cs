/*
 * Compares a building's first parcel number with the ParselNo read from its database information
 * and reports a mismatch. The city-model overload stores the database value in a field, then calls
 * the building overload, which reads that field, so the field has to be set before the building
 * check runs.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public class ParcelNumberDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "parcelNumber";

        private string parcelNumberDB;

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A missing parcel number, or a first value of "-1", skips the comparison entirely.
            if (extraction.ProjectProperties.ParcelNumber != null && extraction.ProjectProperties.ParcelNumber[0] != "-1")
            {
                if (extraction.ProjectProperties.ParcelNumber[0] != parcelNumberDB)
                    output.OutputError(GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.ParcelNumber[0], parcelNumberDB, Name), extraction.Building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            parcelNumberDB = extraction.BuildingExtraction.DatabaseInformation.ParselNo;
            // A null database value stops here, so no comparison is made against it.
            if (parcelNumberDB == null) return;
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
