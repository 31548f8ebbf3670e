/*
 * Checks that each window's first name equals the description of its window-usage code in the
 * WindowUsage list. Validate first reports a missing or blank name. CheckAndLoadVariables then
 * copies the name and the matching description into the fields windowName and usage, and
 * GetExpectedName returns that description for the comparison. These fields live on the instance
 * and are reused from one window to the next.
 */
using Gml;
using NetTopologySuite.Geometries;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class NamePropertyValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "name";

        /// <summary>
        /// This field and usage are filled by CheckAndLoadVariables and read immediately afterwards
        /// in Validate.
        /// </summary>
        private string windowName;
        private string usage;

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            if (extraction.Window.Names == null
                || extraction.Window.Names.Values.Count == 0
                || string.IsNullOrWhiteSpace(extraction.Window.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
                return;
            }
           
            // The name test inside this call repeats the one above, so here it returns false only
            // when the usage array is empty, and in that case no error is reported.
            if (!CheckAndLoadVariables(extraction))
                return;
            string expectedName = GetExpectedName();
            if (windowName != expectedName)
            {
                // The message receives the found name first and the expected description second.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", windowName, expectedName), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.Window));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.WindowExtractions.Count; i++)
                Validate(extraction.WindowExtractions[i], output);
        }

        private bool CheckAndLoadVariables(WindowExtraction extraction)
        {
            if ( extraction.Window.Names == null
                || extraction.Window.Names.Values.Count == 0
                || string.IsNullOrWhiteSpace(extraction.Window.Names.Values[0]))
            {
                return false;
            }
            windowName = extraction.Window.Names.Values[0];

            // An empty usage array ends the check here without output.
            if (extraction.ProjectProperties.WindowUsage.Length == 0)
                return false;
            var list = WindowUsage.Members;
            for (int i = 0; i < list.Count; i++)
            {
                // The first member whose Code equals the first usage code wins, and any later
                // usage codes are ignored. For example, with usage codes 3 and 5, only 3 is looked
                // up.
                if (list[i].Code == extraction.ProjectProperties.WindowUsage[0])
                {
                    usage = list[i].Description;
                    break;
                }
            }
            return true;
        }

        private string GetExpectedName()
        {
            return usage;
        }
    }
}
