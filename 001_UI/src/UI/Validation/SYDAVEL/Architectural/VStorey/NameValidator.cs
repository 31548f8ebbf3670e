/*
 * Checks each storey's first name. It must be present and not blank, start with the "Kat_" prefix,
 * and, when the project gives a storey number, carry that number after the first underscore. The
 * city-model overload runs the storey check for every storey in order, and no state is kept
 * between calls.
 */
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    public sealed class NamePropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "name";
            }
        }

        private string namePrefix = "Kat_";

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            // must not be null.
            CityObjectGroup storey = extraction.Storey;
            // Only Values[0] is examined, so any further names are ignored.
            if (storey.Names == null || storey.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(storey.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(storey));
            }
            else
            {
                // check whether the value of name is suitable with the expression in requirement spreadsheet. (Kat_StoreyNumber)
                string storeyName = storey.Names.Values[0];
                if (!storeyName.StartsWith(namePrefix))
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", storey.Names.Values[0], namePrefix + "{storeyNumber}"), GeneralUtilities.AddIDText(storey));
                }
                else
                {
                    //storeyNumber of itemName and appinfo number must be equal.
                    // (getting number(value) of name) it must be equal with StoreyNumber (appinfo project property element)
                    string[] storeyNumber = extraction.ProjectProperties.StoreyNumber;
                    // A null or empty storey number array skips the comparison entirely, so
                    // nothing is reported here for it.
                    if (storeyNumber != null && storeyNumber.Length != 0)
                    {
                        // The prefix holds the first underscore, so this takes everything after
                        // "Kat_": "Kat_2" gives "2" and "Kat_2_A" gives "2_A". The comparison is
                        // exact text, so "Kat_02" fails against "2".
                        string val = storeyName.Substring(storeyName.IndexOf('_') + 1);
                        if (storeyNumber[0] != val)
                        {
                            // Reuses the prefix failure's message key and expected pattern, so
                            // both failures read the same to the user.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", storey.Names.Values[0], namePrefix + "{storeyNumber}"), GeneralUtilities.AddIDText(storey));
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }
    }
}
