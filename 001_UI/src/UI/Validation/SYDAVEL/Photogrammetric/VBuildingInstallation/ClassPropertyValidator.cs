/*
 * Checks that each building installation's Class value equals the fixed string in classValue. It
 * reports a missing value, a mismatch (passing both the expected and the found value to the
 * localized message), or success. The CityModelExtraction overload runs this check for each
 * installation in list order.
 */
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class ClassPropertyValidator :  IValidator<BuildingInstallationExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The string != operator compares ordinally and case-sensitively, so a value that differs
        /// only in letter case is reported as invalid.
        /// </summary>
        private string classValue = "BinaCatiEklenti";

        public string Name
        {
            get
            {
                return "Class";
            }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingInstallation.Class == null || extraction.BuildingInstallation.Class.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else if (extraction.BuildingInstallation.Class.Value != this.classValue)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValidClass", this.classValue, extraction.BuildingInstallation.Class.Value), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else
            {
                output.OutputSuccess();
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
