/*
 * Checks that each common-area room has exactly one commonAreaUsage value and that the value
 * appears in PartUsage.Values. A missing value, more than one value, and a value not in that list
 * each give one distinct error; the city-model overload runs the check for every common-area room.
 */
using System.Linq;
using UI.List;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonArea
{
    public sealed class CommonAreaUsagePropertyValidator : IValidator<CommonAreaExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "commonAreaUsage";

        public void Validate(CommonAreaExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.ProjectProperties.CommonAreaUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
            }
            else
            if(extraction.ProjectProperties.CommonAreaUsage.Length > 1)
            {
                // With several values none is tested against the code list; the duplicate error
                // stands on its own.
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Room.AddIDText());
            }
            else
            {
                long usageValue = extraction.ProjectProperties.CommonAreaUsage[0];

                // The membership test uses LINQ Contains over the allowed usage codes.
                if (!PartUsage.Values.Contains(usageValue))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.Room.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaExtractions[i], output);
            }
        }
    }
}
