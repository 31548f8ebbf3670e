using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class ParentPropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "parent";
            }
        }

        /// <summary>
        /// Set only by the CityModelExtraction overload. The per-storey overload needs it assigned
        /// first, because it reads building.Id.
        /// </summary>
        Building building;

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            // For storey check, parent must exist, be not null and its elment must not be null and have unique id.
            if (extraction.Storey.Parent == null || extraction.Storey.Parent.Element == null || extraction.Storey.Parent.Element.Id == null)
            {
                // This fires when the parent reference, its element, or the element's id is
                // absent.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
            }
            // Build parent id must be same with project level properties guid.
            // or, building gml id and parentid must be same.
            else if (extraction.Storey.Parent.Element.Id.Value != building.Id.Value)
            {
                // The ids are compared with ordinal string equality, so case and whitespace must
                // match exactly.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyParentCheck", extraction.Storey.Parent.Element.Id.Value, building.Id.Value), GeneralUtilities.AddIDText(extraction.Storey));
            }
        }

        /// <summary>
        /// Parallel function for main Validate function, which is called from program.cs and get parameter of CityModelExtraction
        /// This parallel funciton calls multiple Validate operations according to project properties types.
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Every storey in the model is compared against this single building.
            building = extraction.BuildingExtraction.Building;
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
