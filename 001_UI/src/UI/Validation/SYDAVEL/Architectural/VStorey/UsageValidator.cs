using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.List;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class UsagePropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "storeyUsage";
            }
        }

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            // The codes are longs checked against StoreyUsage.Values.
            long[] storeyUsages = extraction.ProjectProperties.StoreyUsage;

            // storeyUsages property codes array must not be null.
            if (storeyUsages == null)
            {
                // Only null is reported here. An empty array passes both loops below with no
                // error.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
            }
            else
            {
                // some code for checking codes whether it is in StoreyUsage codelist.
                bool codeListErrorOccured = false;
                // This stops at the first code not in the list, so each storey gets at most one
                // code-list error.
                for (int i = 0; i < storeyUsages.Length && !codeListErrorOccured; i++)
                {
                    if (!StoreyUsage.Values.Contains(storeyUsages[i]))
                    {
                        codeListErrorOccured = true;
                        output.OutputError(GeneralErrors.NotInCodeListMessage(Name), GeneralUtilities.AddIDText(extraction.Storey));
                    }
                }

                // The duplicate check runs only when every code is in the code list.
                for (int i = 0; i < storeyUsages.Length - 1 && !codeListErrorOccured; i++)
                {
                    for (int j = i + 1; j < storeyUsages.Length; j++)
                    {
                        // Every equal pair is reported separately: {5,5,5} gives three errors, for
                        // pairs (0,1), (0,2) and (1,2).
                        if (storeyUsages[i] == storeyUsages[j])
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DuplicateUsageCode", storeyUsages[i].ToString()), GeneralUtilities.AddIDText(extraction.Storey));
                        }
                    }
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
