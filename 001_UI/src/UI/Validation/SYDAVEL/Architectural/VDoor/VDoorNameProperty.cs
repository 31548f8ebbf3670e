/*
 * Checks that each door's first name equals the description that the DoorUsage code list gives for
 * the door's first usage code. CheckAndLoadVariables stores the name and the looked-up description
 * in two fields. GetExpectedName then reads the description back, so the two must be called in
 * that order for the same door.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class NamePropertyValidator : IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "name"; }
        }

        private string doorName;
        private string usage;

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            // A missing, empty or blank first name is reported as not found. In that case no
            // comparison is made.
            if (extraction.Door.Names == null || extraction.Door.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Door.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Door.AddIDText());
            }
            else
            {
                // If the door has no usage code, the door is skipped without an error.
                if (!CheckAndLoadVariables(extraction)) return;

                string result = GetExpectedName();
                if (doorName != result)
                {
                    // The message carries both the actual name and the expected description.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", doorName, result), extraction.Door.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
            {
                Validate(extraction.DoorExtractions[i], output);
            }
        }

        private bool CheckAndLoadVariables(DoorExtraction extraction)
        {
            if (extraction.Door.Names == null || extraction.Door.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Door.Names.Values[0]))
            {
                return false;
            }

            doorName = extraction.Door.Names.Values[0];

            // The usage array is checked only for length here. Only its first code is used for the
            // lookup.
            if (extraction.ProjectProperties.DoorUsage.Length == 0)
            {
                return false;
            }

            // A linear search over the code list's members. The first member whose Code matches
            // supplies the description.
            List<CodeListMember> lists = DoorUsage.Members;
            for (int i = 0; i < lists.Count; i++)
            {
                if (lists[i].Code == extraction.ProjectProperties.DoorUsage[0])
                {
                    usage = lists[i].Description;
                    break;
                }
            }

            return true;
        }

        private string GetExpectedName()
        {
            return usage;
        }
    }
}
