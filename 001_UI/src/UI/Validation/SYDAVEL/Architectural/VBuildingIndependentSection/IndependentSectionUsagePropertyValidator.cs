/*
 * Checks the usage codes of each independent section and, across the whole city model, requires
 * that at least one section carries code 1001 or 1002. The city-model overload passes every
 * section extraction in turn to the section overload. That overload reports missing values, codes
 * outside the usage code list and repeated codes, and sets the shared usageValid flag when it
 * meets one of the two codes. Only after all sections are visited does the model-level check read
 * that flag.
 */
using Gml;
using System.Linq;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class IndependentSectionUsagePropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set by the section overload and read by the city-model overload; nothing in the class
        /// sets it back to false, so it stays true once any section has had code 1001 or 1002.
        /// </summary>
        bool usageValid = false;
        public string Name
        {
            get
            {
                return "independentSectionUsage";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            var independentSectionUsage = extraction.ProjectProperties.IndependentSectionUsage;
            if (independentSectionUsage == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                for (int i = 0; i < independentSectionUsage.Length; i++)
                {
                    var value = independentSectionUsage[i];

                    if (value == 1001L || value == 1002L) //GİRİŞ veya AMBAR
                        usageValid = true;

                    // Each value outside the code list yields its own error, so an array with two
                    // unknown codes is reported twice.
                    if (!List.IndependentSectionUsage.Values.Contains(value))
                    {
                        output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.IndependentSection.AddIDText());
                    }
                }
                // Compares each pair once. After the first duplicate is found the outer loop
                // stops, but the inner loop still finishes. Example: for [5, 5, 5] the value 5 is
                // reported twice, for pairs 0-1 and 0-2, and pair 1-2 is never compared.
                bool find = false;
                for (int i = 0; i < independentSectionUsage.Length - 1 && !find; i++)
                {
                    for (int j = i + 1; j < independentSectionUsage.Length; j++)
                    {
                        if (independentSectionUsage[i] == independentSectionUsage[j])
                        {
                            find = true;
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DuplicateUsageCode", independentSectionUsage[i].ToString()), extraction.IndependentSection.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }

            if (!usageValid)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_InvalidIndependentSectionWithUsage"), "CityModel");
            }
        }
    }
}
