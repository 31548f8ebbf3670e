/*
 * Checks that a terrace's first name matches a pattern built from its independent section: block
 * name, entrance and independent section number joined by underscores, ending in _Teras.
 * CheckAndLoadVariables reads these values into instance fields, GetExpectedNames builds the
 * accepted spellings from those fields, and Validate compares the name against them. The load must
 * therefore run before the build on every terrace. The fields carry over between terraces and are
 * overwritten by each load. The city-model overload runs the check for each terrace.
 */
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Localization;
using Gml;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

using System.Linq;
using ProjNet.CoordinateSystems;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class NamePropertyValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        private const string namePostfix = "_Teras";
        public string Name { get { return "name"; } }

        /// <summary>
        /// Values loaded for the terrace currently being checked; they mean nothing outside a
        /// Validate call.
        /// </summary>
        string terraceName;
        string ISNumber;
        string blockName;
        string entrance;

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.Terrace.Names == null || extraction.Terrace.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Terrace.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Terrace.AddIDText());
            }
            else
            {
                // A false result, caused by a missing independent section number, block name or
                // entrance array, ends the check silently with no output.
                if (!CheckAndLoadVariables(extraction))
                    return;

                List<string> expectedValues = GetExpectedNames();

                // Matching is exact and case-sensitive, so a name that differs only in letter case
                // or has trailing spaces is rejected.
                if (!expectedValues.Contains(terraceName))
                {
                    // The message suggests only the first candidate, the one built from the
                    // unaltered block name and entrance.
                    output.OutputError( UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName" , new string[] { terraceName,  expectedValues[0] }), extraction.Terrace.AddIDText());
                }
            }
        }

        /// <summary>
        /// Fills the four fields and returns whether the name comparison can go ahead. Only the
        /// first element of each property array is used, and an empty block name or entrance is
        /// replaced by -1.
        /// </summary>
        private bool CheckAndLoadVariables(TerraceExtraction extraction)
        {
            if (extraction.Terrace.Names == null || extraction.Terrace.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.Terrace.Names.Values[0]))
            {
                return false;
            }

            terraceName = extraction.Terrace.Names.Values[0];

            // Eğer bağımsız kısım verisi girilmemişse '-1' olarak kaydedilir.(verinin girilmemesi sona ermesi demek değil)
            if (extraction.IndependentSectionExtraction == null || extraction.IndependentSectionExtraction.IndependentSection == null)
            {
                //Bu durumda kabul edilmiş bir durum -1-
                ISNumber = "-1";
                blockName = "-1";
                entrance = "-1";

                return true;
            }

            if (extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber == null)
            {
                return false;
            }

            // The number is used as given and is never stripped of punctuation in
            // GetExpectedNames.
            ISNumber = extraction.IndependentSectionExtraction.ProjectProperties.IndependentSectionNumber[0];
            if (extraction.IndependentSectionExtraction.ProjectProperties.BlockName == null)
            {
                return false;
            }

            blockName = String.IsNullOrEmpty(extraction.IndependentSectionExtraction.ProjectProperties.BlockName[0]) ? "-1" : extraction.IndependentSectionExtraction.ProjectProperties.BlockName[0];
            if (extraction.IndependentSectionExtraction.ProjectProperties.Entrance == null)
            {
                return false;
            }

            entrance = String.IsNullOrEmpty(extraction.IndependentSectionExtraction.ProjectProperties.Entrance[0]) ? "-1" : extraction.IndependentSectionExtraction.ProjectProperties.Entrance[0];
            return true;
        }

        /// <summary>
        /// Builds three candidate names that differ only in how block and entrance are cleaned:
        /// raw, letters and digits only, and letters, digits and whitespace. For example, block
        /// A-1, entrance B 2 and number 5 give A-1_B 2_5_Teras, A1_B2_5_Teras and A1_B 2_5_Teras.
        /// Char.IsLetterOrDigit follows Unicode categories, so non-ASCII letters are kept.
        /// </summary>
        private List<string> GetExpectedNames()
        {
            List<string> potentialNameList = new List<string>();

            string cleanBlockName = string.Empty;
            string completeBlockName = string.Empty;
            string cleanEntrance = string.Empty;
            string completeEntrance = string.Empty;

            // Blok adı, sadece harf ve rakammdan oluşuyorsa, aynynı isimi kullanacağız.
            for (int i = 0; i < blockName.Length; i++)
            {
                if (Char.IsLetterOrDigit(blockName[i]))
                {
                    cleanBlockName += blockName[i];
                }
                if (Char.IsLetterOrDigit(blockName[i]) || Char.IsWhiteSpace(blockName[i]))
                {
                    completeBlockName += blockName[i];
                }
            }

            for (int i = 0; i < entrance.Length; i++)
            {
                if (Char.IsLetterOrDigit(entrance[i]))
                {
                    cleanEntrance += entrance[i];
                }
                if (Char.IsLetterOrDigit(entrance[i]) || Char.IsWhiteSpace(entrance[i]))
                {
                    completeEntrance += entrance[i];
                }
            }

            // With no linked section the candidates are -1_-1_-1_Teras and, because the minus sign
            // is dropped from block and entrance, 1_1_-1_Teras twice.
            potentialNameList.Add(blockName + "_" + entrance + "_" + ISNumber + namePostfix);
            potentialNameList.Add(cleanBlockName + "_" + cleanEntrance + "_" + ISNumber + namePostfix);
            potentialNameList.Add(completeBlockName + "_" + completeEntrance + "_" + ISNumber + namePostfix);

            return potentialNameList;
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
