/*
 * Checks that each door has a gml:id that begins with "KAPI_" and is followed by text that
 * Guid.TryParse accepts. Each door gets at most one error.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    public sealed class GmlIDPropertyValidator : IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "id"; }
        }

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            if (extraction.Door.Id == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Door.AddIDText());
            }
            else 
            if (!extraction.Door.Id.Value.StartsWith("KAPI_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Door.AddIDText());
            }
            else
            {
                var idText = extraction.Door.Id.Value;
                // Split('_')[1] takes only the text between the first and second underscore. For
                // example, "KAPI_abc_def" gives "abc".
                var guidText = idText.Split('_')[1];
                // Guid.TryParse accepts the usual GUID formats, such as 32 hex digits with or
                // without hyphens, braces or parentheses.
                if (!Guid.TryParse(guidText, out var _))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Door.AddIDText());
                }   
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.DoorExtractions.Count; i++)
                Validate(extraction.DoorExtractions[i], output);
        }
    }
}
