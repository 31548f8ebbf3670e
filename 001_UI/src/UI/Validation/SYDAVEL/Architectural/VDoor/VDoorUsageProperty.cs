/*
 * Checks that each door carries exactly one door-usage value and that the value is in the
 * DoorUsage code list; a city model is checked by running the per-door check on each of its doors.
 */
using System.Linq;
using UI.Localization;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class DoorUsagePropertyValidator : IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "doorUsage"; }
        }

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            // A null DoorUsage means the property was not found on the door, so only the not-found
            // error is written.
            if (extraction.ProjectProperties.DoorUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Door.AddIDText());
            }
            else if (extraction.ProjectProperties.DoorUsage.Length > 1)
            {
                // More than one value is reported as a duplicate, and the code-list check is then
                // skipped.
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Door.AddIDText());
            }
            else
            {
                var code = extraction.ProjectProperties.DoorUsage[0];
                if (!UI.List.DoorUsage.Values.Contains(code))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.Door.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
            {
                // Every door is checked and all errors go to the same output, so one bad door does
                // not stop the rest.
                Validate(extraction.DoorExtractions[i], output);
            }
        }
    }
}
