/*
 * Checks that each room's first name matches a name built from its linked independent section's
 * block name, entrance and independent section number, plus the description of the part's
 * PartUsage code. CheckAndLoadVariables fills the instance fields from one part, and
 * GetExpectedNames then reads them, so the two must run in that order for the same part. Three
 * spellings are accepted: raw, with symbols stripped, and with symbols stripped but whitespace
 * kept. When any source value is missing, the part is skipped without an error.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using System.Collections.Generic;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.List;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class NamePropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Per-part state written by CheckAndLoadVariables and read by GetExpectedNames. It lives
        /// on the instance, so values remain from the previously validated part.
        /// </summary>
        string ISPName, blockName, entrance, ISNumber, usage;
        public string Name => "name";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.Names == null || extraction.Room.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Room.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }
            // A false result, meaning some source property was null, ends validation of this part
            // silently.
            if (!CheckAndLoadVariables(extraction)) return;


            List<string> expectedNames = GetExpectedNames();
            // The match is an exact, case-sensitive string comparison. The message shows the first
            // candidate, which is the raw block/entrance form.
            if (!expectedNames.Contains(ISPName))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", ISPName, expectedNames[0]), GeneralUtilities.AddIDText(extraction.Room));
            }

        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }

        private bool CheckAndLoadVariables(IndependentSectionPartExtraction extraction)
        {
            // Repeats the caller's name check so this method can stand on its own. Only the first
            // name is used.
            if (extraction.Room.Names == null || extraction.Room.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Room.Names.Values[0]))
            {
                return false;
            }

            ISPName = extraction.Room.Names.Values[0];

            // Each source property is an array; only its first element is read, and a null array
            // stops loading.
            if (extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber == null) return false;
            ISNumber = extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber[0];

            if (extraction.IndependentSectionExtraction.ProjectProperties.BlockName == null) return false;

            string tempBlockName = extraction.IndependentSectionExtraction.ProjectProperties.BlockName[0];
            string tempBlockNameWithOutSymbol = string.Empty;

            // Builds a copy keeping only letters, digits and spaces. It is used only to test
            // whether anything meaningful remains.
            for (int i = 0; i < tempBlockName.Length; i++)
            {
                if (char.IsLetterOrDigit(tempBlockName[i]) || tempBlockName[i] == ' ')
                {
                    tempBlockNameWithOutSymbol += tempBlockName[i].ToString();
                }
            }
            // If nothing remains, the placeholder "-1" is used. Otherwise the original, unstripped
            // block name is kept. For example, "A-Blok" stays "A-Blok", while "--" or "" becomes
            // "-1".
            blockName = string.IsNullOrEmpty(tempBlockNameWithOutSymbol) ? "-1" : tempBlockName;

            if (extraction.IndependentSectionExtraction.ProjectProperties.Entrance == null) return false;
            string tempEntrance = extraction.IndependentSectionExtraction.ProjectProperties.Entrance[0];
            string tempEntranceWithOutSymbol = string.Empty;

            for (int i = 0; i < tempEntrance.Length; i++)
            {
                if (char.IsLetterOrDigit(tempEntrance[i]) || tempEntrance[i] == ' ')
                {
                    tempEntranceWithOutSymbol += tempEntrance[i].ToString();
                }
            }
            // Same rule as the block name: "-1" when no letter, digit or space remains, otherwise
            // the raw entrance text.
            entrance = string.IsNullOrEmpty(tempEntranceWithOutSymbol) ? "-1" : tempEntrance;

            if (extraction.ProjectProperties.PartUsage == null) return false;
            // Looks up the code-list member whose Code equals the first PartUsage value, and uses
            // its Description as the usage part of the name.
            List<CodeListMember> partUsageList = PartUsage.Members;
            for (int i = 0; i < partUsageList.Count; i++)
            {
                if (partUsageList[i].Code == extraction.ProjectProperties.PartUsage[0])
                {
                    usage = partUsageList[i].Description;
                    break;
                }
            }

            return true;
        }

        private List<string> GetExpectedNames()
        {
            List<string> expectedNames = new List<string>();

            string blockNameWithOutBMKSymbol = string.Empty;
            string blockNameWithIndex = string.Empty;
            string entranceNameWithOutBMKSymbol = string.Empty;
            string entranceNameWithIndex = string.Empty;

            // Builds two variants in one pass. The first keeps only letters and digits. The second
            // also keeps whitespace. A hyphen is kept in both only when the next character is '1',
            // so the "-1" placeholder survives unchanged. For example, "A-Blok 2" gives "ABlok2"
            // and "ABlok 2", while "B-12" keeps its hyphen in both.
            for (int i = 0; i < blockName.Length; i++)
            {
                if (char.IsLetterOrDigit(blockName[i]))
                {
                    blockNameWithOutBMKSymbol += blockName[i].ToString();
                }

                if (char.IsLetterOrDigit(blockName[i]) || char.IsWhiteSpace(blockName[i]))
                    blockNameWithIndex += blockName[i].ToString();
                if (blockName[i] == '-')
                {
                    // The bounds check stops i + 1 from running past the end when the hyphen is
                    // the last character.
                    if (i != blockName.Length - 1 && blockName[i + 1] == '1')
                    {
                        blockNameWithOutBMKSymbol += blockName[i].ToString();
                        blockNameWithIndex += blockName[i].ToString();
                    }
                }
            }

            // Applies the same character rules to the entrance as to the block name.
            for (int i = 0; i < entrance.Length; i++)
            {
                if (char.IsLetterOrDigit(entrance[i]))
                {
                    entranceNameWithOutBMKSymbol += entrance[i].ToString();
                }

                if (char.IsLetterOrDigit(entrance[i]) || char.IsWhiteSpace(entrance[i]))
                    entranceNameWithIndex += entrance[i].ToString();
                if (entrance[i] == '-')
                {
                    if (i != entrance.Length - 1 && entrance[i + 1] == '1')
                    {
                        entranceNameWithOutBMKSymbol += entrance[i].ToString();
                        entranceNameWithIndex += entrance[i].ToString();
                    }
                }
            }

            // Candidates are joined with underscores in the order block, entrance, section number,
            // usage. The raw form must stay first because the error message shows index 0. For
            // example, block "A-Blok 2", entrance "1", number "5" and usage "X" give "A-Blok
            // 2_1_5_X", "ABlok2_1_5_X" and "ABlok 2_1_5_X".
            expectedNames.Add(blockName + "_" + entrance + "_" + ISNumber + "_" + usage);
            expectedNames.Add(blockNameWithOutBMKSymbol + "_" + entranceNameWithOutBMKSymbol + "_" + ISNumber + "_" + usage);
            expectedNames.Add(blockNameWithIndex + "_" + entranceNameWithIndex + "_" + ISNumber + "_" + usage);

            return expectedNames;
        }
    }
}
