/*
 * Checks that a balcony's first name value matches a name built from the block name, entrance and
 * section number of the independent section it belongs to, followed by "_Balkon".
 * CheckAndLoadVariables copies those values into instance fields, and GetExpectedNames reads them
 * to build three accepted spellings, so for each balcony the two have to run in that order. When
 * the balcony has no independent section, each part is set to "-1". The city-model overload
 * applies the check to each balcony in turn.
 */
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class NamePropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "name";
            }
        }

        /// <summary>
        /// Per-balcony values, overwritten by each call to CheckAndLoadVariables and read by
        /// GetExpectedNames.
        /// </summary>
        private string balkonyName;
        private string ISNumber;
        private string blockName;
        private string entrance;
        private const string namePostfix = "_Balkon";

        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            if (extraction.Balcony.Names == null ||
                extraction.Balcony.Names.Values.Count == 0 ||
                string.IsNullOrWhiteSpace(extraction.Balcony.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Balcony.AddIDText());
                return;
            }

            // A false result means an independent section exists but lacks its number, block name
            // or entrance array; the balcony is then skipped without any error.
            if (!CheckAndLoadVariables(extraction))
            {
                return;
            }

            var ExpectedNames = GetExpectedNames();

            if (!ExpectedNames.Contains(balkonyName))
            {
                // Only the first expected form, built from the unchanged values, appears in the
                // message.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", balkonyName, ExpectedNames[0]), extraction.Balcony.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                Validate(extraction.BalconyExtractions[i], output);
            }
        }

        private bool CheckAndLoadVariables(BalconyExtraction extraction)
        {
            if (extraction.Balcony.Names != null && extraction.Balcony.Names.Values.Count != 0 && !string.IsNullOrWhiteSpace(extraction.Balcony.Names.Values[0]))
            {
                balkonyName = extraction.Balcony.Names.Values[0];
                // Without an independent section every part becomes "-1", so the only accepted
                // name is "-1_-1_-1_Balkon"; a hyphen followed by '1' survives both reduced forms
                // in GetExpectedNames.
                if (extraction.IndependentSectionExtraction == null || extraction.IndependentSectionExtraction.IndependentSection == null)
                {
                    ISNumber = "-1";
                    blockName = "-1";
                    entrance = "-1";
                    return true;
                }
                else
                {
                    // Only the first element of each property array is used.
                    if (extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber == null)
                    {
                        return false;
                    }
                    ISNumber = extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber[0];
                    if (extraction.IndependentSectionExtraction.ProjectProperties.BlockName == null)
                    {
                        return false;
                    }
                    else
                    {
                        // The filter keeps letters, digits and plain spaces only to test whether
                        // anything usable is left. The stored value is the unfiltered text, or
                        // "-1" when nothing is left: for example, "--" becomes "-1" and "B 2"
                        // stays "B 2".
                        string temp_blockName = extraction.IndependentSectionExtraction.ProjectProperties.BlockName[0];
                        var filteredBlockName = string.Empty;
                        for (int i = 0; i < temp_blockName.Length; i++)
                        {
                            if (char.IsLetterOrDigit(temp_blockName[i]) || temp_blockName[i] == ' ')
                            {
                                filteredBlockName += temp_blockName[i];
                            }
                        }
                        blockName = string.IsNullOrEmpty(filteredBlockName) ? "-1" : temp_blockName;

                        if (extraction.IndependentSectionExtraction.ProjectProperties.Entrance == null)
                        {
                            return false;
                        }
                        else
                        {
                            // The entrance follows the same rule as the block name above.
                            var temp_entrance = extraction.IndependentSectionExtraction.ProjectProperties.Entrance[0];
                            var filteredEntrance = string.Empty;
                            for (int i = 0; i < temp_entrance.Length; i++)
                            {
                                if (char.IsLetterOrDigit(temp_entrance[i]) || temp_entrance[i] == ' ')
                                {
                                    filteredEntrance += temp_entrance[i];
                                }
                            }
                            entrance = string.IsNullOrEmpty(filteredEntrance) ? "-1" : temp_entrance;

                            return true;
                        }
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// Builds three accepted forms, each joined with underscores and the postfix. The first
        /// uses the raw values. The second reduces them to letters and digits. The third reduces
        /// them to letters, digits and whitespace. The section number is used unchanged in all
        /// three.
        /// </summary>
        private List<string> GetExpectedNames()
        {
            List<string> ExpectedNames = new List<string>();

            string expectedBlockName = string.Empty;
            string expectedBlockWhiteSpaceName = string.Empty;
            string expectedEntrance = string.Empty;
            string expectedEntranceWhiteSpace = string.Empty;

            for (int i = 0; i < blockName.Length; i++)
            {
                if (char.IsLetterOrDigit(blockName[i]))
                {
                    expectedBlockName += blockName[i];
                }

                if (char.IsLetterOrDigit(blockName[i]) || char.IsWhiteSpace(blockName[i]))
                    expectedBlockWhiteSpaceName += blockName[i];

                // A hyphen is kept only when a '1' follows it, so the "-1" value passes through
                // both reduced forms unchanged.
                if (blockName[i] == '-' && i != blockName.Length - 1 && blockName[i + 1] == '1')
                {
                    expectedBlockName += blockName[i];
                    expectedBlockWhiteSpaceName += blockName[i];

                }
            }

            for (int i = 0; i < entrance.Length; i++)
            {
                if (char.IsLetterOrDigit(entrance[i]))
                {
                    expectedEntrance += entrance[i];
                }

                if (char.IsLetterOrDigit(entrance[i]) || char.IsWhiteSpace(entrance[i]))
                    expectedEntranceWhiteSpace += entrance[i];

                if (entrance[i] == '-' && i != entrance.Length - 1 && entrance[i + 1] == '1')
                {
                    expectedEntrance += entrance[i];
                    expectedEntranceWhiteSpace += entrance[i];
                }
            }

            // Example: block "A-1 Blok", entrance "2" and section number "5" give "A-1
            // Blok_2_5_Balkon", "A-1Blok_2_5_Balkon" and "A-1 Blok_2_5_Balkon". The first and
            // third coincide here because the space is the only character the second form drops.
            ExpectedNames.Add(blockName + "_" + entrance + "_" + ISNumber + namePostfix);
            ExpectedNames.Add(expectedBlockName + "_" + expectedEntrance + "_" + ISNumber + namePostfix);
            ExpectedNames.Add(expectedBlockWhiteSpaceName + "_" + expectedEntranceWhiteSpace + "_" + ISNumber + namePostfix);

            return ExpectedNames;
        }
    }
}
