/*
 * Checks that each building installation's gml id is present, starts with "FBCE_", and has a
 * parsable GUID after the first underscore. Each installation gets exactly one error or one
 * success. The CityModelExtraction overload applies this to every installation in order.
 */
using System;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class GmlIDPropertyValidator :  IValidator<BuildingInstallationExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "id";
            }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingInstallation.Id == null || extraction.BuildingInstallation.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else
            {
                if (!extraction.BuildingInstallation.Id.Value.StartsWith("FBCE_"))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                }
                else
                {
                    string idNumber = extraction.BuildingInstallation.Id.Value;
                    // Split takes the second underscore-separated piece, and the prefix check
                    // guarantees that index 1 exists. Any later underscore cuts the GUID text
                    // short. Example: "FBCE_3f2504e0-4f89-11d3-9a0c-0305e82c3301" yields the full
                    // GUID text and passes, while "FBCE_abc_def" yields "abc" and fails.
                    string guidPart = idNumber.Split('_')[1];
                    Guid guid;
                    // Guid.TryParse accepts several standard layouts, for instance with or without
                    // hyphens or surrounding braces, so any of them passes.
                    if (!Guid.TryParse(guidPart, out guid))
                    {
                        output.OutputError(GeneralErrors.NotValidMessage("GUID"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                    }
                    else
                    {
                        output.OutputSuccess();
                    }
                }
            }          
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i =0;i < extraction.BuildingInstallationExtractions.Count; i++)
            {
                this.Validate(extraction.BuildingInstallationExtractions[i], output);
            }
        }
    }
}
