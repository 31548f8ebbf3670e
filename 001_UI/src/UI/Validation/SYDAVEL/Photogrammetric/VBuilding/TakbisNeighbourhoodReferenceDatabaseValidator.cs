/*
 * Compares a building's first TakbisNeighbourhoodReference value with the MahalleID from its
 * database information. As in the parcel-number database check, the city-model overload stores the
 * database value in a field before calling the building overload, which reads it.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public class TakbisNeighbourhoodReferenceDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region ATTRIBUTES

        public string Name => "TakbisNeighbourhoodReference";

        private long takbisNeighbourhoodReferenceDB;

        #endregion ATTRIBUTES

        #region METHODS

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A missing value, or a first value of -1, skips the comparison. Both numbers are
            // turned into strings only for the message.
            if (extraction.ProjectProperties.TakbisNeighbourhoodReference != null && extraction.ProjectProperties.TakbisNeighbourhoodReference[0] != -1)
            {
                if (extraction.ProjectProperties.TakbisNeighbourhoodReference[0] != takbisNeighbourhoodReferenceDB)
                    output.OutputError(GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.TakbisNeighbourhoodReference[0].ToString(), takbisNeighbourhoodReferenceDB.ToString(), Name), extraction.Building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            takbisNeighbourhoodReferenceDB = extraction.BuildingExtraction.DatabaseInformation.MahalleID;
            // A database value of 0 stops the check here, so the building overload is never
            // reached with it.
            if (takbisNeighbourhoodReferenceDB == 0) return;
            Validate(extraction.BuildingExtraction, output);
        }

        #endregion METHODS
    }
}
