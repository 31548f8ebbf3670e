/*
 * Checks that each independent section part has exactly one PartUsage value and that the value
 * appears in the PartUsage code list. The checks run in order: missing, then more than one value,
 * then code-list membership. Each part gets at most one error. The city-model overload runs the
 * check for every part in list order.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using System.Linq;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.List;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class PartUsagePropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "partUsage";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // A null array produces a not-found error, and the remaining checks are skipped.
            if (extraction.ProjectProperties.PartUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else if (extraction.ProjectProperties.PartUsage.Length > 1)
            {
                // More than one value is reported as a duplicate, and none of the values is
                // checked against the code list.
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else
            {
                long value = extraction.ProjectProperties.PartUsage[0];
                // Only reached with a single value, which must be one of the codes in
                // PartUsage.Values.
                if (!PartUsage.Values.Contains(value))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
