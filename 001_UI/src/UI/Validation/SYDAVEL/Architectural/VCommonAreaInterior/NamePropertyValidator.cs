/*
 * Checks that each common area installation is named after its usage. The expected name is the
 * description of the PartUsage member whose code equals the first CommonAreaUsage value, followed
 * by "_İç Yapı". The city-model overload runs this check on every common-area interior extraction
 * in turn. CheckAndLoadVariables fills the commonAreaInstName and usage fields, and
 * GetExpectedName then reads usage, so the helper must run first.
 */
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior
{
    /// <summary>
    /// Ortak alan kurulum isminin dogrulanmasinda kullanilan validator sinifi.
    /// </summary>
    public sealed class NamePropertyValidator : IValidator<CommonAreaInteriorExtraction>, IValidator<CityModelExtraction>
    {
        #region fields, properties

        /// <summary>
        /// Set by the helper from the first name value.
        /// </summary>
        private string commonAreaInstName;
        /// <summary>
        /// Written only when a PartUsage code matches the first CommonAreaUsage value.
        /// </summary>
        private string usage;

        private string namePostfix = "_İç Yapı";


        public string Name { get => "name"; }

        #endregion

        #region constructors

        #endregion



        #region public methods

        /// <summary>
        /// Extraction nesnesini bu dogrulayici ile dogrular.
        /// </summary>
        /// <param name="extraction">Dogrulanacak extraction nesnesi</param>
        /// <param name="output">Dogrulama ciktisinin nereye yoneltilecegini belirtir</param>
        public void Validate(CommonAreaInteriorExtraction extraction, IValidationOutput output)
        {
            // A missing, empty or whitespace-only first name reports a not-found error and stops;
            // the helper repeats the same test.
            if (extraction.CommonAreaInstallation.Names == null || extraction.CommonAreaInstallation.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.CommonAreaInstallation.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), extraction.CommonAreaInstallation.AddIDText());
                return;
            }

            // Returns without reporting anything when CommonAreaUsage is null.
            if (!CheckAndLoadVariables(extraction))
                return;

            var expectedName = GetExpectedName();

            // Example: a usage description "Lobby" gives the expected name "Lobby_İç Yapı". Any
            // other name, including one differing only in case or spacing, reports
            // LK_NotExpectedName with both names.
            if (commonAreaInstName != expectedName)
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", commonAreaInstName, expectedName), extraction.CommonAreaInstallation.AddIDText());
            }

        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for(int i = 0; i < extraction.CommonAreaInteriorExtractions.Count; ++i)
            {
                Validate(extraction.CommonAreaInteriorExtractions[i], output);
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Helper metodudur. CommonAreaInst ismini ve ilgili kullanim degerlerini kontrol edip ardindan yukleme islemini yapar.
        /// </summary>
        /// <param name="extraction"> Dogrulanacak extraction nesnesini parametre olarak alir.</param>
        bool CheckAndLoadVariables(CommonAreaInteriorExtraction extraction)
        {
            if (extraction.CommonAreaInstallation.Names == null || extraction.CommonAreaInstallation.Names.Values.Count == 0 || string.IsNullOrWhiteSpace(extraction.CommonAreaInstallation.Names.Values[0]))
                return false;

            commonAreaInstName = extraction.CommonAreaInstallation.Names.Values[0];

            if (extraction.CommonAreaExtraction.ProjectProperties.CommonAreaUsage == null)
                return false;

            var partUsageMembers = UI.List.PartUsage.Members;

            // A linear search where the first member with a matching code wins.
            for (int j = 0; j < partUsageMembers.Count; ++j)
                if (partUsageMembers[j].Code == extraction.CommonAreaExtraction.ProjectProperties.CommonAreaUsage[0])
                {
                    usage = partUsageMembers[j].Description;
                    break;
                }

            return true;
        }

        /// <summary>
        /// Dogrulanan extraction'in normal sartlar altinda nasil olmasi gerektigini bulma metodu
        /// </summary>
        string GetExpectedName()
        {
            // If usage is null, the concatenation yields just the postfix.
            return usage + namePostfix;
        }

        #endregion

    }
}
