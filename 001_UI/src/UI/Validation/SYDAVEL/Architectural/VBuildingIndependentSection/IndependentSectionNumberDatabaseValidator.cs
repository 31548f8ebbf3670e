/*
 * Compares each independent section's number in the GML with the number from its database
 * information. It reports a mismatch only when the section's first integration state is 1001. The
 * city-model overload filters sections: it needs database information, a Takbis property identity
 * number array and a non-null database number. It stores that database number in a field before
 * each per-section call. The per-section overload then loads the GML number and integration state
 * into fields via CheckAndLoadVariables and compares them.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using Gml;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class IndependentSectionNumberDatabaseValidator : IValidator<IndependentSectionExtraction>,
                                                                    IValidator<CityModelExtraction>
    {
        public string Name { get { return "independentSectionNumber"; } }

        /// <summary>
        /// These three fields carry values between methods for the section being checked. The
        /// database number is set by the city-model loop, and the other two by
        /// CheckAndLoadVariables.
        /// </summary>
        private string independentSectionNumber;
        private long integrationState;
        private string independentSectionNumberDB;

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            // If the GML has no number or no integration state, the section is skipped without any
            // message.
            if (!CheckAndLoadVariables(extraction))
            {
                return;
            }

            // For example, GML "5" against database "05" with state 1001 is reported, while the
            // same pair with any other state is not. The comparison is an exact string match.
            if (independentSectionNumber != independentSectionNumberDB && integrationState == 1001L)
            {
                output.OutputError(GeneralErrors.NotEqualWithDB(independentSectionNumber, independentSectionNumberDB, Name), extraction.IndependentSection.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                if (extraction.IndependentSectionExtractions[i].DatabaseInformation == null)
                {
                    continue;
                }

                // The Takbis array's contents are not used. Only its presence is required.
                long[] takbisNumber = extraction.IndependentSectionExtractions[i].ProjectProperties.TakbisPropertyIdentityNumber;
                if (takbisNumber == null)
                {
                    continue;
                }

                independentSectionNumberDB = extraction.IndependentSectionExtractions[i].DatabaseInformation.BagimsizBolumNo;
                if (independentSectionNumberDB == null)
                {
                    continue;
                }

                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns false and leaves the fields unchanged when either array is null. Otherwise it
        /// takes the first element of each.
        /// </summary>
        private bool CheckAndLoadVariables(IndependentSectionExtraction extraction)
        {
            if (extraction.ProjectProperties.IndependentSectionNumber == null)
            {
                return false;
            }
            if (extraction.ProjectProperties.IntegrationState == null)
            {
                return false;
            }

            independentSectionNumber = extraction.ProjectProperties.IndependentSectionNumber[0];
            integrationState = extraction.ProjectProperties.IntegrationState[0];
            return true;
        }
    }
}
