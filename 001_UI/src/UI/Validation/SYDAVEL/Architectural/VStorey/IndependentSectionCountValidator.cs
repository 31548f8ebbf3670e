using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    /// <summary>
    /// Contains validation operations independentSectionCount property in CityObjectGroup (Storey)
    /// </summary>
    public sealed class IndependentSectionCountPropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "independentSectionCount";
            }
        }

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            CityObjectGroup storey = extraction.Storey;
            // The expected count comes from the project properties. The actual count is derived
            // from the storey's group members.
            long[] independentSectionCounts = extraction.ProjectProperties.IndependentSectionCount;

            // independentSectionCounst must not be null and must have some element (must have atleast 1 element)
            if (independentSectionCounts == null || independentSectionCounts.Length == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(storey));
            }
            // If independentSectionCount has more than 1 element, then something went wrong in episodeCollector
            else if (independentSectionCounts.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(storey));
            }
            else
            {
                // Because of ISCount means number of independentSectionCount inside groupMembers, 
                // Check if groupMembers Id field starts with BB_.
                // IF not, it means, group member is not independentsectin. so isnt added to count.
                int isCount = 0;
                if (storey.GroupMembers != null && storey.GroupMembers.Elements != null)
                {
                    for (int i = 0; i < storey.GroupMembers.Elements.Count; i++)
                    {
                        // Members with no element or no id value are skipped and are not counted.
                        if (storey.GroupMembers.Elements[i].Element == null || storey.GroupMembers.Elements[i].Element.Id.Value == null)
                            continue;

                        // Only ids that start with the case-sensitive "BB_" prefix are counted.
                        // For example, two members with such ids and one without give a count of
                        // 2.
                        if (storey.GroupMembers.Elements[i].Element.Id.Value.StartsWith("BB_"))
                            isCount++;
                    }
                }

                // check whether isCount is suitable with suitabilityCount in requirement spreadsheet.
                if (independentSectionCounts[0] != isCount)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyISCountError", independentSectionCounts[0].ToString(), isCount.ToString()), GeneralUtilities.AddIDText(storey));
                }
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
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
