/*
 * Checks that a building extraction's project properties hold a MaksIdentityNumber array with
 * exactly one element, and that this element is greater than zero; failures are written to the
 * output with the building's id text. The CityModelExtraction overload runs the building check
 * only when MaksProjectType is F2023. For any other project type it writes nothing.
 */
using System;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    public sealed class MaksIdentityNumberValidatior :  IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "maksIdentityNumber";
            }
        }
        /// <summary>
        /// At most one error is reported. A null array stops before the length test, and a length
        /// other than one (zero included) stops before the value test, so index 0 is read only when
        /// exactly one element exists. For example, {0} or {-5} fail here and {7} passes. A passing
        /// building gets no success output.
        /// </summary>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.MaksIdentityNumber == null)
            {
                output.OutputError( GeneralErrors.NotFoundMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {   
                // Maks Id Array count'u = 1 olmalıdır.
                if(extraction.ProjectProperties.MaksIdentityNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.MoreThanOneError(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Building));
                }
                // Maks Id  > 0 olmalıdır.
                else if(extraction.ProjectProperties.MaksIdentityNumber[0] <= 0)
                {
                    output.OutputError(GeneralErrors.NotValidMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.MaksProjectType == UI.Validation.Utility.ValidationMaksProjectType.F2023)
            {
                this.Validate(extraction.BuildingExtraction, output);
            }
        }
    }
}
