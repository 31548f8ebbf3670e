/*
 * Checks that each window carries exactly one window-usage code and that this code is listed. A
 * null or empty array is reported as not found, and more than one entry is reported as a
 * duplicate. A single code missing from PartUsage.Values is reported as not in the code list. The
 * city-model overload runs this check for each window.
 */
using System;
using System.Linq;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class WindowUsagePropertyValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "windowUsage";

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.WindowUsage == null || extraction.ProjectProperties.WindowUsage.Length == 0)
                output.OutputError(GeneralErrors.NotFoundMessage(Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
            else if (extraction.ProjectProperties.WindowUsage.Length > 1)
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
            else
            {
                // This point is reached only with exactly one entry, so index 0 holds the whole
                // value.
                long usage = extraction.ProjectProperties.WindowUsage[0];
                if (!PartUsage.Values.Contains(usage))
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
                Validate(extraction.WindowExtractions[i], output);
        }
    }
}
