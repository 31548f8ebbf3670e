using System.Collections.Generic;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class NumberPropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "storeyNumber";
            }
        }
        /// <summary>
        /// This accumulates across every storey validated by this instance, and nothing in this
        /// class clears it. Numbers from an earlier model therefore count as duplicates in a later
        /// one.
        /// </summary>
        public List<string> storeyNumberList = new List<string>();

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            string[] storeyNumbers = extraction.ProjectProperties.StoreyNumber;

            // Must not be null
            if (storeyNumbers == null)
            {
                // A storey without a number is reported and never added to the list.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
            }
            // must not have more than 1 element. (every storey can only have 1 storyNumber)
            else if (storeyNumbers.Length > 1)
            {
                // This lists the distinct values, not only the repeated ones: {"1","1","2"} gives
                // "1,2".
                string dupStoreyNumbers = string.Join(",", storeyNumbers.GroupBy(l => l).Select(l => l.Key).ToList());
                output.OutputError(GeneralErrors.DuplicateValueMessageWithDuplicatedValues(Name, dupStoreyNumbers), GeneralUtilities.AddIDText(extraction.Storey));
            }
            else
            {
                // Two storeys colud not be have same storeynumber.
                if (storeyNumberList.Any(x => x == storeyNumbers[0]))
                {
                    // Storeys are checked in extraction order, so the first storey with a given
                    // number passes and each later one is reported.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DuplicateStoreyNumber", storeyNumbers[0]), GeneralUtilities.AddIDText(extraction.Storey));
                }
                // The add comes after the check, or every number would match itself. Repeats are
                // added too, which does not change later Any results.
                storeyNumberList.Add(storeyNumbers[0]);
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
