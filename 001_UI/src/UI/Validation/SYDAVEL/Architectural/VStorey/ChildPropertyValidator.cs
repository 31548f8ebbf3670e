/*
 * Reports a storey that has neither a nonzero independent section count nor a common area pointing
 * at it. The city-model overload first stores the model's common areas in a field and then checks
 * each storey. The per-storey check therefore depends on that field having been set by an earlier
 * city-model call.
 */
using Gml;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class ChildPropertyValidator : IValidator<StoreyExtraction>
    {
        public string Name => "child";
        private Building building;
        private List<CommonAreaExtraction> commonAreas;

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            // A storey counts as having sections only when the array exists, is non-empty and its
            // first entry is nonzero. An empty array or a leading 0 falls through to the
            // common-area check.
            if (!(extraction.ProjectProperties.IndependentSectionCount != null
                && extraction.ProjectProperties.IndependentSectionCount.Length != 0
                && extraction.ProjectProperties.IndependentSectionCount[0] != 0))
            {
                // Common areas are matched by the first entry of their storey reference against
                // the storey id. While commonAreas is still null, no error is raised.
                if (commonAreas != null && !commonAreas.Any(x => x.ProjectProperties.StoreyObjectReference[0] == extraction.Storey.Id.Value))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyMustHaveISorCommonArea"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Storey));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            building = extraction.BuildingExtraction.Building;
            // This must be assigned before the loop below, because the per-storey check reads it.
            commonAreas = extraction.CommonAreaExtractions;
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
