/*
 * Checks each window's gml:id: it has to exist, start with "PEN_", and carry a GUID after the
 * first underscore.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    /// <remarks>
    /// gml:id özniteliği doğrulaması
    /// </remarks>
    public sealed class GmlIDPropertyValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "id";
            }
        }

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            // Each failing check reports one error and returns, so a window gets at most one id
            // error.
            if (extraction.Window.Id == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Window.AddIDText());
                return;
            }
            if (!extraction.Window.Id.Value.StartsWith("PEN_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Window.AddIDText());
                return;
            }
            // Only the segment between the first and second underscore is parsed, so text after a
            // further underscore is not checked. Any format Guid.TryParse accepts passes.
            var guid = extraction.Window.Id.Value.Split('_')[1];
            Guid result;
            if (!Guid.TryParse(guid, out result))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Window.AddIDText());
                return;
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
            {
                Validate(extraction.WindowExtractions[i], output);
            }
        }
    }
}
