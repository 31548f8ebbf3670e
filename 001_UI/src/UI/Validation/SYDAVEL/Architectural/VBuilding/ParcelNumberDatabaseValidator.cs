using UI.Validation.Core;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Validator for the parcel number property of the building.
    /// </summary>
    public class ParcelNumberDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        //ATTRIBUTES

        private string parcelNumberDB;

        //INTERFACES

        /// <summary>
        /// Validator name.
        /// </summary>
        public string Name { get { return "parcelNumber"; } }

        /// <summary>
        /// Validates extraction properties and reports properties.
        /// </summary>
        /// <param name="extraction">Building extraction.</param>
        /// <param name="output">Validation output to report.</param>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            //check parcel no not equal with parcel no in database MT
            if (extraction.ProjectProperties.ParcelNumber != null)
                if (extraction.ProjectProperties.ParcelNumber[0] != parcelNumberDB)
                    output.OutputError(GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.ParcelNumber[0], parcelNumberDB, Name), GeneralUtilities.AddIDText(extraction.Building));
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Stored in a field because the building overload compares against it, so this must
            // run before that overload for the comparison to use this model's database value.
            parcelNumberDB = extraction.BuildingExtraction.DatabaseInformation.ParselNo;

            // Without a database parcel number there is nothing to compare, so no error is
            // reported.
            if (parcelNumberDB == null)
                return;

            // Reports a mismatch only when the first parcel number differs from the database
            // value.
            Validate(extraction.BuildingExtraction,output);
        }
    }
}
