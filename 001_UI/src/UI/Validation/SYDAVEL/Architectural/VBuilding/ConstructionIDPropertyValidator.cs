/*
 * Validates a building's construction ID. It must be exactly one value of the form prefix-suffix
 * with a short upper-case letter suffix. The prefix must match the first TAKBIS property identity
 * number when one is given, and the ID must match the GML file name. The file name and the switch
 * for name checks are kept in fields that the city-model overload sets before delegating, so the
 * building overload relies on that call having set them.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class ConstructionIDPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "constructionID"; private string FileName;

        private bool skipNameControls;

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.ConstructionID == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            var constructionID = extraction.ProjectProperties.ConstructionID[0];
            // The first value is read before this count check, and when there are duplicates
            // nothing after this is checked.
            if (extraction.ProjectProperties.ConstructionID.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            if (!constructionID.Contains("-"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            var constructionIDSplit = constructionID.Split('-');
            // More than one hyphen gives three or more parts and is rejected.
            if (constructionIDSplit.Length != 2)
            {
                output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                return;
            }
            int realPart;
            // Example: "1234-12" parses as a number and "1234-ABC" is three characters long, so
            // both are not valid; "1234-ab" passes here but fails the upper-case check below.
            if (int.TryParse(constructionIDSplit[1], out realPart) || constructionIDSplit[1].Length >= 3)
            {
                output.OutputError(GeneralErrors.NotValidMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                if (!GeneralUtilities.IsAllLetter(constructionIDSplit[1]) || !GeneralUtilities.IsAllUpperCased(constructionIDSplit[1]))
                {
                    output.OutputError(GeneralErrors.NotUpperCaseMessage(this.Name), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
            if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null)
            {
                // The first identity number is turned into text and compared exactly with the part
                // before the hyphen.
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString() != constructionIDSplit[0])
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingTakbisIDConstructionIDNotSuit"), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
            // This drops the first two and last four characters of the file name; for
            // "XY1234-AB.gml" (13 characters) that is Substring(2, 7), giving "1234-AB".
            if (!skipNameControls && FileName.Substring(2, FileName.Length - 6) != constructionID)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingFilenameConstructionIDNotSuit"), GeneralUtilities.AddIDText(extraction.Building));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            this.skipNameControls = extraction.ArchUIInformations.SkipNameRelatedControls;
            this.FileName = extraction.GmlFileInfo.Name;
            this.Validate(extraction.BuildingExtraction, output);
        }
    }
}
