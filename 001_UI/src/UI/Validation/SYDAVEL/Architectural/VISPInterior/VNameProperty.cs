/*
 * Checks that each independent section part interior's first name matches a name built from the
 * owning section's block name, entrance and section number. The name also includes the part's
 * usage description and a fixed suffix. CheckAndLoadVariables fills the five fields from the
 * extraction. GetExpectedNames then reads them to build three accepted variants, so the two must
 * run in that order for the same item. The name passes if it equals any one of the variants.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.List;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VISPInterior
{
    public sealed class NamePropertyValidator : IValidator<ISPInteriorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "name"; }
        }

        /// <summary>
        /// The fixed suffix appended to every expected name.
        /// </summary>
        private const string postFix = "_İç Yapı";
        private string gmlName;
        private string blockName;
        private string entrance;
        private string ISNumber;
        private string usage;

        public void Validate(ISPInteriorExtraction extraction, IValidationOutput output)
        {
            if (extraction.RoomInstallation.Names == null || extraction.RoomInstallation.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.RoomInstallation.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.RoomInstallation.AddIDText());
            }
            else
            {
                // A missing block name, entrance, section number or part usage skips the item
                // without an error.
                if (!CheckAndLoadVariables(extraction)) return;
                List<string> expected = GetExpectedNames();
                if (!expected.Contains(gmlName)) {
                    // Only the first variant, built from the raw block name and entrance, is shown
                    // as the expected name.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", gmlName, expected[0]), extraction.RoomInstallation.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.ISPInteriorExtractions.Count; i++)
            {
                Validate(extraction.ISPInteriorExtractions[i], output);
            }
        }

        private bool CheckAndLoadVariables(ISPInteriorExtraction extraction)
        {
            if (extraction.RoomInstallation.Names == null || extraction.RoomInstallation.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.RoomInstallation.Names.Values[0]))
            {
                return false;
            }       
            
            gmlName = extraction.RoomInstallation.Names.Values[0];

            // Only null is checked for each property array. The first element is used.
            if(extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber == null)
            {
                return false;
            }
            ISNumber = extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber[0];

            if (extraction.IndependentSectionExtraction.ProjectProperties.BlockName == null)
            {
                return false;
            }
            string blockNumTempValue = extraction.IndependentSectionExtraction.ProjectProperties.BlockName[0];

            // The filtered block text only decides whether any letter, digit or space exists. If
            // there is one, the raw value is kept, so "A-1" stays "A-1". If there is none, the
            // sentinel is used, so "--" becomes "-1".
            string tempBlockName = string.Empty;
            for (int i = 0; i < blockNumTempValue.Length; i++)
            {
                if (char.IsLetterOrDigit(blockNumTempValue[i]) || blockNumTempValue[i] == ' ')
                {
                    tempBlockName += blockNumTempValue[i].ToString();
                }
            }
            blockName = string.IsNullOrEmpty(tempBlockName) ? "-1" : blockNumTempValue;

            if(extraction.IndependentSectionExtraction.ProjectProperties.Entrance == null)
            {
                return false;
            }
            string entanceTempValue = extraction.IndependentSectionExtraction.ProjectProperties.Entrance[0];

            // Unlike the block name, the entrance keeps its filtered form. For example, "B/2"
            // becomes "B2", and "//" becomes "-1".
            string tempEntrance = string.Empty;
            for (int i = 0; i < entanceTempValue.Length; i++)
            {
                if (char.IsLetterOrDigit(entanceTempValue[i]) || entanceTempValue[i] == ' ')
                {
                    tempEntrance += entanceTempValue[i].ToString();
                }
            }
            entrance = string.IsNullOrEmpty(tempEntrance) ? "-1" : tempEntrance;

            if(extraction.IndependentSectionPartExtraction.ProjectProperties.PartUsage == null)
            {
                return false;
            }
            // The usage description is the first PartUsage member whose Code matches the part's
            // first usage code.
            List<CodeListMember> lists = PartUsage.Members;
            for (int i = 0; i < lists.Count; i++)
            {
                if (lists[i].Code == extraction.IndependentSectionPartExtraction.ProjectProperties.PartUsage[0])
                {
                    usage = lists[i].Description;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds three variants that differ only in how the block name and entrance are cleaned.
        /// The first keeps them raw. The second keeps only letters and digits. The third keeps
        /// letters, digits and any whitespace. For example, with block "A-1 Blok", entrance "B",
        /// section number "5" and usage description "U", the three variants are "A-1 Blok_B_5_U",
        /// "A1Blok_B_5_U" and "A1 Blok_B_5_U", each followed by the suffix.
        /// </summary>
        private List<string> GetExpectedNames()
        {
            List<string> expected = new List<string>();

            string tempBlockName1 = string.Empty;
            string tempBlockName2 = string.Empty;
            string tempEntranceName1 = string.Empty;
            string tempEntranceName2 = string.Empty;

            // char.IsWhiteSpace also keeps tabs and other whitespace, whereas the earlier filter
            // in CheckAndLoadVariables kept only the space character.
            for (int i = 0; i < blockName.Length; i++)
            {
                if (char.IsLetterOrDigit(blockName[i]))
                {
                    tempBlockName1 += blockName[i].ToString();
                }

                if (char.IsLetterOrDigit(blockName[i]) || char.IsWhiteSpace(blockName[i]))
                {
                    tempBlockName2 += blockName[i].ToString();
                }
            }

            for (int i = 0; i < entrance.Length; i++)
            {
                if (char.IsLetterOrDigit(entrance[i]))
                {
                    tempEntranceName1 += entrance[i].ToString();
                }

                if (char.IsLetterOrDigit(entrance[i]) || char.IsWhiteSpace(entrance[i]))
                {
                    tempEntranceName2 += entrance[i].ToString();
                }
            }

            // A sentinel block name "-1" stays "-1" here but becomes "1" in the other two
            // variants.
            expected.Add(blockName + "_" + entrance + "_" + ISNumber + "_" + usage + postFix);
            expected.Add(tempBlockName1 + "_" + tempEntranceName1 + "_" + ISNumber + "_" + usage + postFix);
            expected.Add(tempBlockName2 + "_" + tempEntranceName2 + "_" + ISNumber + "_" + usage + postFix);

            return expected;
        }
    }
}
