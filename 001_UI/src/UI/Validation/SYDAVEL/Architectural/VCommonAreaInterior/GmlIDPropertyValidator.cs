/*
 * Checks the gml:id of each common-area installation: it must exist, start with the prefix OAIY_
 * and carry a parsable GUID after that prefix. The model-level overload visits each common-area
 * interior extraction. The per-installation overload reports only the first rule that fails.
 */
using UI.Validation.Core;
using UI.Localization;
using UI.Validation.Core.Output;
using System;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    public sealed class GmlIDPropertyValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.CommonAreaInstallation.Id == null || extraction.CommonAreaInstallation.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.CommonAreaInstallation.AddIDText());
                // Returning here stops the prefix and GUID checks from running on a missing value.
                return;
            }

            // An ID without the prefix gets the not-valid error for "id", and its GUID part is not
            // examined.
            if (!extraction.CommonAreaInstallation.Id.Value.StartsWith("OAIY_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.CommonAreaInstallation.AddIDText());
            }
            else
            {
                string oAIY = extraction.CommonAreaInstallation.Id.Value;
                // Only the segment between the first and second underscore is parsed. For
                // "OAIY_x_y" the text tested is "x", and anything after the second underscore is
                // ignored.
                string guidValue = oAIY.Split('_')[1];
                Guid result;
                // Guid.TryParse accepts the usual textual formats, such as with or without hyphens
                // or braces; anything else raises the not-valid error for "GUID".
                if (!Guid.TryParse(guidValue, out result))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.CommonAreaInstallation.AddIDText());
                }
            }
        }

        public string Name => "id";

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; i++)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }
    }
}
