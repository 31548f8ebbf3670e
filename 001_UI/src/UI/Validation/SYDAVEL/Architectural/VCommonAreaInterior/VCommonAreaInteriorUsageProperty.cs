/*
 * Checks the usage code of each common-area interior installation. A code must be present, appear
 * only once, and be a value of the RoomInstallationUsage code list. Each failed case gives one
 * error tied to the installation's ID text. The model-level overload walks every common-area
 * interior extraction and applies the per-item check to each one.
 */
using System.Linq;
using UI.Localization;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class UsagePropertyValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "usage"; }
        }

        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            // A null array means the property was absent. An array with more than one code is
            // reported as a duplicate, not checked further.
            if (extraction.ProjectProperties.RoomInstallationUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
            else if (extraction.ProjectProperties.RoomInstallationUsage.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
            else
            {
                // Only the single remaining code is checked against the list. The check is a LINQ
                // Contains over the list's Values.
                var code = extraction.ProjectProperties.RoomInstallationUsage[0];
                if (!RoomInstallationUsage.Values.Contains(code))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.CommonAreaInstallation.AddIDText());
                }
            }
        }

        /// <summary>
        /// Runs the per-item check on each common-area interior of the model in index order. Errors
        /// from every item go to the same output.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
        }
    }
}
