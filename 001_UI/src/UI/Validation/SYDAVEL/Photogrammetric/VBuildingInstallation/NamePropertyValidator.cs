/*
 * Checks that the first name of each building installation starts with one of two fixed prefixes
 * and that the text after the first underscore parses as an integer. A missing or blank first
 * name, a wrong prefix, or a non-integer suffix each yield one error that lists both accepted
 * patterns. A valid name produces no output, because no success is reported. The
 * CityModelExtraction overload runs this for every installation in order.
 */
using System;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class NamePropertyValidator :  IValidator<BuildingInstallationExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Both prefixes end with an underscore, so a name that passes the prefix test always has a
        /// second Split part.
        /// </summary>
        private string namePrefix = "Cati Eklenti_";

        private string namePrefixZENVETIA = "Gayrimeskunteras_";

        public string Name
        {
            get
            {
                return "name";
            }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            // Only Values[0] is inspected, and any further names are ignored.
            if (extraction.BuildingInstallation.Names == null || extraction.BuildingInstallation.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.BuildingInstallation.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage( this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else
            {
                // Name formatı kontrol ediliyor.
                // Name starts with "Cati Eklenti_" or "Gayrimeskunteras_". ex : "Cati Eklenti_1"
                string name = extraction.BuildingInstallation.Names.Values[0];
                if (!name.StartsWith(this.namePrefix) && !name.StartsWith(this.namePrefixZENVETIA))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", extraction.BuildingInstallation.Names.Values[0], this.namePrefix+ "{incrementalIndex} | " + this.namePrefixZENVETIA + "{incrementalIndex}"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                }
                else 
                {
                    // Apostrofun sonrası numara mı kontrol ediliyor.
                    string indexStr = name.Split('_')[1];
                    int index;
                    // int.TryParse uses the current culture and accepts surrounding whitespace and
                    // a leading sign. For example, "Cati Eklenti_12" gives "12" and passes, "Cati
                    // Eklenti_" gives an empty string and fails, and "Cati Eklenti_1_2" gives "1"
                    // and passes because text after a second underscore is never read.
                    if (!int.TryParse(indexStr, out index))
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", extraction.BuildingInstallation.Names.Values[0], this.namePrefix + "{incrementalIndex} | " + this.namePrefixZENVETIA + "{incrementalIndex}"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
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
