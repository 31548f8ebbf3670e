/*
 * Compares a building's first neighbourhood reference value with the one held in the database
 * information and reports both values when they differ. The CityModelExtraction overload must run
 * first, because it loads the database value into a field that the BuildingExtraction overload
 * reads.
 */
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public class TakbisNeighbourhoodReferenceDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "takbisNeighbourhoodReference"; }
        }

        /// <summary>
        /// Database value for the current model; a value of zero makes the check skip.
        /// </summary>
        private long takbisNeighbourhoodReferenceDB;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisNeighbourhoodReference != null)
            {
                // Only the first element is compared. A missing property raises nothing here, and
                // any extra values are not examined.
                if (extraction.ProjectProperties.TakbisNeighbourhoodReference[0] != takbisNeighbourhoodReferenceDB)
                {
                    output.OutputError(
                        GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.TakbisNeighbourhoodReference[0].ToString(), takbisNeighbourhoodReferenceDB.ToString(), Name),
                        extraction.Building.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            takbisNeighbourhoodReferenceDB = extraction.BuildingExtraction.DatabaseInformation.MahalleRef;
            if (takbisNeighbourhoodReferenceDB == 0)
                return;

            Validate(extraction.BuildingExtraction, output);
        }
    }
}
