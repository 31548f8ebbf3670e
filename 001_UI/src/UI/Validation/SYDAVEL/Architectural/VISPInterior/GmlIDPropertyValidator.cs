/*
 * Checks the gml:id of each room installation. The ID must be present, must start with the prefix
 * BBKIY_, and its second underscore-separated part must parse as a GUID. Each failing stage
 * reports one error and stops, so an installation gets at most one ID error. The
 * CityModelExtraction overload applies this to every interior extraction.
 */
using System;

using Gml;

using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class GmlIDPropertyValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "id";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            // A null Id wrapper and a null value both count as a missing ID.
            if (extraction.RoomInstallation.Id == null || extraction.RoomInstallation.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else if (!extraction.RoomInstallation.Id.Value.StartsWith("BBKIY_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else
            {
                // Because the value starts with BBKIY_, the split yields at least two parts. Only
                // the part between the first and second underscore is tested: for BBKIY_x_y,
                // parts[1] is x, and anything after a second underscore is ignored.
                string[] parts = extraction.RoomInstallation.Id.Value.Split('_');
                string guid = parts[1];
                // Guid.TryParse accepts several standard GUID text formats; the parsed value is
                // discarded because only validity matters.
                if (!Guid.TryParse(guid, out _))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.RoomInstallation.AddIDText());
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }
    }
}
