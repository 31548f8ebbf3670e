/*
 * Checks the room installation's usage code, which is taken from the extraction's project
 * properties rather than from the GML element. Exactly one value must be present, and it must
 * appear in the RoomInstallationUsage code list. The CityModelExtraction overload applies this to
 * every interior extraction.
 */
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class UsagePropertyValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "usage";
        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            // A null array means the usage was not found. More than one entry is reported as a
            // duplicate value, and the code-list check then does not run.
            if (extraction.ProjectProperties.RoomInstallationUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else if (extraction.ProjectProperties.RoomInstallationUsage.Length > 1)
            {
                // Only a single value reaches the code-list check below.
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else
            {
                long val = extraction.ProjectProperties.RoomInstallationUsage[0];
                // Membership is tested against RoomInstallationUsage.Values, and a value outside
                // it is reported as not in the code list.
                if (!RoomInstallationUsage.Values.Contains(val))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.RoomInstallation.AddIDText());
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
