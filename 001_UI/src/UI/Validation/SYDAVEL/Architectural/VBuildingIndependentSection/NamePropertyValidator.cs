/*
 * Checks that each independent section's first name matches one of three names built from its
 * blockName, entrance and independentSectionNumber attributes plus a fixed suffix.
 * CheckAndLoadVariables copies these values for the current section into instance fields, and
 * GetExpectedNames reads those fields to build the candidates, so the two must run in that order
 * for each section. If any of these attributes is absent, the name comparison is skipped for that
 * section and no error is written. The city-model overload runs the section check for every
 * section.
 */
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class NamePropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Suffix appended to every expected name after the independent section number.
        /// </summary>
        private const string namePostfix = "_Bağımsız Bölüm";

        /// <summary>
        /// Per-section working values, overwritten by CheckAndLoadVariables for each section and
        /// read by GetExpectedNames.
        /// </summary>
        private string ISName;
        private string blockName;
        private string entrance;
        private string ISNumber;
        public string Name
        {
            get
            {
                return "name";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            if (extraction.IndependentSection.Names == null || extraction.IndependentSection.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.IndependentSection.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                // A false result ends the check for this section with no output.
                if (!CheckAndLoadVariables(extraction.IndependentSection)) return;

                List<string> expectedNames = GetExpectedNames();
                if (!expectedNames.Contains(ISName))
                {
                    // The message shows the first candidate, the one built from the unmodified
                    // block name and entrance.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", ISName, expectedNames[0]), extraction.IndependentSection.AddIDText());
                }
            }
        }
        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false at the first missing piece, checked in this order: the name, then the
        /// independentSectionNumber, blockName and entrance attributes. Only the first value of
        /// each is used. Fields set before a failure keep their new values.
        /// </summary>
        private bool CheckAndLoadVariables(Gml.GenericCityObject independentSection)
        {
            if (independentSection.Names == null || independentSection.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(independentSection.Names.Values[0]))
            {
                return false;
            }
            ISName = independentSection.Names.Values[0];

            var independentSectionNumber = GeneralUtilities.FilterByName<Gml.StringAttribute>(independentSection.StringAttributes, "independentSectionNumber");
            if (independentSectionNumber == null || independentSectionNumber.Count == 0)
            {
                return false;
            }
            ISNumber = independentSectionNumber[0].Value;

            var blockNames = GeneralUtilities.FilterByName<Gml.StringAttribute>(independentSection.StringAttributes, "blockName");
            if (blockNames == null || blockNames.Count == 0)
            {
                return false;
            }
            // The filtered copy only tests whether the block name contains any letter, digit or
            // space; the stored value is the unfiltered original. Example: "A-Blok" is kept as is,
            // while "--" becomes "-1".
            string tmp = string.Empty;
            for (int i = 0; i < blockNames[0].Value.Length; i++)
            {
                if (char.IsLetterOrDigit(blockNames[0].Value[i]) || blockNames[0].Value[i] == ' ')
                {
                    tmp += blockNames[0].Value[i].ToString();
                }
            }
            blockName = string.IsNullOrEmpty(tmp) ? "-1" : blockNames[0].Value;

            var entrances = GeneralUtilities.FilterByName<Gml.StringAttribute>(independentSection.StringAttributes, "entrance");
            if (entrances == null || entrances.Count == 0)
            {
                return false;
            }
            // Same rule as for the block name: an entrance with no letter, digit or space becomes
            // "-1".
            string tmp2 = string.Empty;
            for (int i = 0; i < entrances[0].Value.Length; i++)
            {
                if (char.IsLetterOrDigit(entrances[0].Value[i]) || entrances[0].Value[i] == ' ')
                {
                    tmp2 += entrances[0].Value[i].ToString();
                }
            }
            entrance = string.IsNullOrEmpty(tmp2) ? "-1" : entrances[0].Value;

            return true;
        }

        /// <summary>
        /// Builds three candidates: one from the raw values, one keeping only letters and digits,
        /// and one keeping letters, digits and whitespace. A hyphen goes into both reduced forms
        /// only when the next character is 1, so the "-1" placeholder survives. Example: block "A
        /// Blok", entrance "1" and number "5" give "A Blok_1_5", "ABlok_1_5" and "A Blok_1_5", each
        /// followed by the suffix.
        /// </summary>
        private List<string> GetExpectedNames()
        {
            List<string> Names = new List<string>();
            string blockName1 = string.Empty, blockName2 = string.Empty;
            string entrance1 = string.Empty, entrance2 = string.Empty;

            for (int i = 0; i < blockName.Length; i++)
            {
                if (char.IsLetterOrDigit(blockName[i]))
                {
                    blockName1 += blockName[i].ToString();
                }
                else if (blockName[i] == '-' && i != blockName.Length - 1 && blockName[i + 1] == '1')
                {
                    blockName1 += blockName[i].ToString();
                    blockName2 += blockName[i].ToString();
                }
                // Runs for every character whatever the branch above did. Letters and digits reach
                // blockName2 here, and whitespace is added only to blockName2.
                if (char.IsLetterOrDigit(blockName[i]) || char.IsWhiteSpace(blockName[i]))
                    blockName2 += blockName[i].ToString();
            }

            for (int i = 0; i < entrance.Length; i++)
            {
                if (char.IsLetterOrDigit(entrance[i]))
                {
                    entrance1 += entrance[i].ToString();
                }
                else if (entrance[i] == '-' && i != entrance.Length - 1 && entrance[i + 1] == '1')
                {
                    entrance1 += entrance[i].ToString();
                    entrance2 += entrance[i].ToString();
                }

                if (char.IsLetterOrDigit(entrance[i]) || char.IsWhiteSpace(entrance[i]))
                    entrance2 += entrance[i].ToString();
            }

            Names.Add(blockName + "_" + entrance + "_" + ISNumber + namePostfix);
            Names.Add(blockName1 + "_" + entrance1 + "_" + ISNumber + namePostfix);
            Names.Add(blockName2 + "_" + entrance2 + "_" + ISNumber + namePostfix);

            return Names;
        }
    }
}
