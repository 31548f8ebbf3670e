/*
 * Checks that a building's neighbourhood reference property is present and holds no more than one
 * value, reporting a not-found or duplicate error otherwise. The CityModelExtraction overload
 * passes its building on unchanged.
 */
using UI.Localization;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class TakbisNeighbourhoodReferencePropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "takbisNeighbourhoodReference"; }
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.TakbisNeighbourhoodReference == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else if (extraction.ProjectProperties.TakbisNeighbourhoodReference.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
