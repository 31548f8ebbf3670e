/*
 * Checks a building's architectural plan ID against a document reference and a file name taken
 * from the database information. The city-model overload stores both database values in fields and
 * stops when the file name is null. Otherwise it runs the building overload, which splits the
 * first plan ID at its first underscore and reports a mismatch for each part. The building
 * overload reads those fields, so it depends on the city-model call having set them first.
 */
using System;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    public sealed class ArchitecturalPlanIDDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set only by the city-model overload and read by the building overload on the next call.
        /// </summary>
        private string belgeRefDB = null;
        private string dosyaAdiDB = null;

        public string Name => "architecturalPlanID";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.ArchitecturalPlanID != null)
            {
                // Only the first plan ID is checked, and an ID without an underscore produces no
                // error at all.
                String architecturalPlanIDFull = extraction.ProjectProperties.ArchitecturalPlanID[0];
                if (architecturalPlanIDFull.Contains("_"))
                {
                    // A count of 2 splits only at the first underscore, so "A_B_C" gives "A" and
                    // "B_C", and the file name may itself contain underscores.
                    String[] splitValues = architecturalPlanIDFull.Split(new[] { '_' }, 2);
                    String belgeRef = splitValues[0];
                    String dosyaAdi = splitValues[1];

                    // A database reference of "0" turns off the reference comparison, but the
                    // file-name comparison below still runs.
                    if (belgeRefDB != "0")
                    {
                        if (belgeRefDB != belgeRef)
                        {
                            output.OutputError(GeneralErrors.NotEqualWithDB(belgeRef, belgeRefDB, Name), extraction.Building.AddIDText());
                        }
                    }

                    if (dosyaAdi != dosyaAdiDB)
                    {
                        output.OutputError(GeneralErrors.NotEqualWithDB(dosyaAdi, dosyaAdiDB, Name), extraction.Building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            belgeRefDB = extraction.BuildingExtraction.DatabaseInformation.BelgeRef;
            dosyaAdiDB = extraction.BuildingExtraction.DatabaseInformation.DosyaAdi;

            // Without a database file name there is nothing to compare against, so the check is
            // skipped entirely.
            if (dosyaAdiDB == null)
            {
                return;
            }

            Validate(extraction.BuildingExtraction, output);
        }
    }
}
