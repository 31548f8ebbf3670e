/*
 * Checks that each building part has a first name of the form "Part_" followed by an integer. It
 * reports a not-found error when there is no usable name and a not-expected-name error when the
 * name does not fit. The city-model overload runs the check for every building part extraction.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class NamePropertyValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The prefix is matched case-sensitively by StartsWith, and only the first name value is
        /// examined.
        /// </summary>
        private string namePrefix = "Part_";

        public string Name
        {
            get { return "name"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            if ((extraction.BuildingPart.Names == null) || (extraction.BuildingPart.Names.Values.Count == 0) ||
                String.IsNullOrWhiteSpace(extraction.BuildingPart.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
                return;
            }

            string actual = extraction.BuildingPart.Names.Values[0];
            if (!actual.StartsWith(namePrefix))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", extraction.BuildingPart.Names.Values[0], namePrefix + "{incrementalIndex}"),
                    GeneralUtilities.AddIDText(extraction.BuildingPart));
                return;
            }

            // This takes the text between the first and second underscore. "Part_12" gives "12"
            // and passes, "Part_12_a" also gives "12" and passes, and "Part_x" fails the parse
            // below.
            string notPrefixedValue = actual.Split('_')[1];

            int result = 0;
            // A name that is only "Part_" yields an empty string here, which fails the parse and
            // is reported.
            if (!Int32.TryParse(notPrefixedValue, out result))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", extraction.BuildingPart.Names.Values[0], namePrefix + "{incrementalIndex}"),
                    GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
                this.Validate(extraction.BuildingPartExtractions[i], output);
        }
    }
}
