/*
 * Compares the block name written in the GML with the block name held in database information for
 * the same independent section. Only one mismatch is reported: the database has a non-empty block
 * name but the GML value is blank or the text "null". The city-model overload skips sections
 * without database information. It stores the database value in a field before each per-section
 * call, so the per-section overload depends on that field being set first.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using System;
using Gml;
using NetTopologySuite.Geometries;
using UI.Localization;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class BlockNameDatabaseValidator : IValidator<IndependentSectionExtraction>,
                                               IValidator<CityModelExtraction>
    {
        public string Name { get { return "blockName"; } }

        /// <summary>
        /// Shared between the two overloads: written by the city-model loop just before each
        /// per-section call, and read by the per-section check. Null makes the check return without
        /// output.
        /// </summary>
        private string BlockNameDB;

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            // If the per-section overload is called without the loop having set the field, nothing
            // is checked.
            if (BlockNameDB == null)
                return;

            if (extraction.ProjectProperties.BlockName == null)
                return;
            else
            {
                string blockName = extraction.ProjectProperties.BlockName[0];

                // A blank or "null" GML value (case-insensitive, trimmed) with an empty database
                // value counts as consistent.
                if ((blockName.Trim() == String.Empty || blockName.Trim().ToLower() == "null") && BlockNameDB == String.Empty)
                {
                    return;
                }

                if (BlockNameDB != String.Empty)
                {
                    // A non-blank GML value is not compared with the database value here. For
                    // example, "A" in GML against "B" in the database raises nothing.
                    if (blockName.Trim() == String.Empty || blockName.Trim().ToLower() == "null")
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BlockNameNotFoundInGml"), extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                // Sections without database information are skipped entirely.
                if (extraction.IndependentSectionExtractions[i].DatabaseInformation == null)
                {
                    continue;
                }

                BlockNameDB = extraction.IndependentSectionExtractions[i].DatabaseInformation.BagimsizBolumBlok;
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}
