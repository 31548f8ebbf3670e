/*
 * Wraps one building of a city model. Its project attributes are read once, at construction, and
 * then used to look up a matching row in the SQLite district database. The lookup keys on the
 * first property identity number and, when the first architectural plan ID has a part before an
 * underscore, also on that part as a document reference. A missing identity number, no matching
 * row or any error during the query leaves DatabaseInformation null.
 */
using Gml;
using System;
using System.Data.SQLite;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class BuildingExtraction : IExtraction
    {
        /// <summary>
        /// CityModel
        /// </summary>
        public readonly CityModel Model;

        /// <summary>
        /// Building
        /// </summary>
        public readonly Building Building;

        /// <summary>
        /// BuildingProjectProperties
        /// </summary>
        public readonly BuildingProjectProperties ProjectProperties;

        /// <summary>
        /// BuildingDBInformation
        /// </summary>
        public readonly BuildingDBInformation DatabaseInformation;

        public BuildingExtraction(CityModel model, Building building)
        {
            Model = model;
            Building = building;
            // Must run before FillDatabaseInformation, which reads ProjectProperties; swapping
            // these two lines would dereference a null field.
            ProjectProperties = FillProjectProperties();
            DatabaseInformation = FillDatabaseInformation();
        }

        /// <summary>
        /// Get building project properties.
        /// </summary>
        private BuildingProjectProperties FillProjectProperties()
        {
            return new BuildingProjectProperties()
            {
                ConstructionID = ExtractionUtility.GetStringAttributeValueArray(Building, "constructionID"),
                TakbisPropertyIdentityNumber = ExtractionUtility.GetIntAttributeValueArray(Building, "takbisPropertyIdentityNumber"),
                BlockNumber = ExtractionUtility.GetStringAttributeValueArray(Building, "blockNumber"),
                ParcelNumber = ExtractionUtility.GetStringAttributeValueArray(Building, "parcelNumber"),
                TenderRegistrationNumber = ExtractionUtility.GetStringAttributeValueArray(Building, "tenderRegistrationNumber"),
                BuildingType = ExtractionUtility.GetIntAttributeValueArray(Building, "buildingType"),
                GeometrySuitability = ExtractionUtility.GetIntAttributeValueArray(Building, "geometrySuitability"),
                ArchitecturalPlanID = ExtractionUtility.GetStringAttributeValueArray(Building, "architecturalPlanID"),
                AdditionalNote = ExtractionUtility.GetStringAttributeValueArray(Building, "additionalNote"),
                TakbisNeighbourhoodReference = ExtractionUtility.GetIntAttributeValueArray(Building, "takbisNeighbourhoodReference"),
                TotalIndependentSectionCount = ExtractionUtility.GetIntAttributeValueArray(Building, "totalIndependentSectionCount"),
                ElevatorCount = ExtractionUtility.GetIntAttributeValueArray(Building, "elevatorCount"),
                RoofProjectionArea = ExtractionUtility.GetDoubleAttributeValueArray(Building, "roofProjectionArea"),
                BuildingHeight = ExtractionUtility.GetDoubleAttributeValueArray(Building, "buildingHeight"),
                ArchitecturalProjectConfirmationDate = ExtractionUtility.GetDateAttributeValueArray(Building, "architecturalProjectConfirmationDate"),
                MaksIdentityNumber = ExtractionUtility.GetIntAttributeValueArray(Building, "maksIdentityNumber"),
                MaksIntegrationState = ExtractionUtility.GetIntAttributeValueArray(Building, "maksIntegrationState")
            };
        }

        /// <summary>
        /// Get Building Information From DataBase
        /// </summary>
        private BuildingDBInformation FillDatabaseInformation()
        {
            // Without an identity number there is no key for the lookup, so no connection is
            // opened.
            if (ProjectProperties.TakbisPropertyIdentityNumber == null)
            {
                return null;
            }

            string fileName = null;
            // Only the first plan ID is used. For example, "4512_A" splits to "4512", which
            // becomes the document reference; an ID with no underscore leaves fileName null.
            if (ProjectProperties.ArchitecturalPlanID != null && ProjectProperties.ArchitecturalPlanID[0].Contains("_"))
            {
                fileName = ProjectProperties.ArchitecturalPlanID[0].Split('_')[0];
            }

            var sQLiteConnection = new SQLiteConnection("Data Source = " + Constants.DISTRICT_DATABASE_PATH + "; Version = 3");
            sQLiteConnection.Open();

            string querry;
            // A null or "0" prefix means no document filter, so every row for the property
            // matches. Otherwise, rows whose document reference is NULL or 0 still match alongside
            // the row equal to the prefix.
            if (fileName == null || fileName == "0")
            {
                querry = "select * from alanlar where AnaTasinmazZeminRef = @zeminRef";
            }
            else
            {
                querry = "select * from alanlar where AnaTasinmazZeminRef = @zeminRef AND (BelgeRef IS NULL OR BelgeRef = 0 OR BelgeRef = @belgeRef)";
            }

            var sQLiteCommand = new SQLiteCommand(querry, sQLiteConnection);
            // Values are bound as parameters, not built into the SQL text. The identity number is
            // passed as its decimal string.
            sQLiteCommand.Parameters.AddWithValue("@zeminRef", ProjectProperties.TakbisPropertyIdentityNumber[0].ToString());
            // Uses the same condition that chose the second query, so @belgeRef is bound exactly
            // when the SQL refers to it.
            if (fileName != null && fileName != "0")
            {
                sQLiteCommand.Parameters.AddWithValue("@belgeRef", fileName);
            }

            try
            {
                var result = new BuildingDBInformation();
                var sQLiteDataReader = sQLiteCommand.ExecuteReader();
                // Only the first returned row is read even when several match. The query has no
                // ORDER BY, so which row comes first is up to SQLite.
                if (sQLiteDataReader.HasRows)
                {
                    if (sQLiteDataReader.Read())
                    {
                        // Convert.ToInt64 throws on a NULL column value, and the catch below then
                        // turns the whole lookup into null.
                        result.MahalleRef = Convert.ToInt64(sQLiteDataReader["MahalleRef"]);
                        result.AdaNo = sQLiteDataReader["AdaNo"].ToString();
                        result.ParselNo = sQLiteDataReader["ParselNo"].ToString();
                        result.AnaTasinmazZeminRef = Convert.ToInt64(sQLiteDataReader["AnaTasinmazZeminRef"]);
                        result.BelgeRef = sQLiteDataReader["BelgeRef"].ToString();
                        result.BelgeTarih = sQLiteDataReader["BelgeTarih"].ToString();
                        result.DosyaAdi = sQLiteDataReader["DosyaAdi"].ToString();
                    }
                }
                else
                {
                    // No rows gives null, the same result as a missing identity number.
                    result = null;
                }
                sQLiteDataReader.Close();
                sQLiteCommand.Dispose();
                sQLiteConnection.Close();
                return result;
            }
            catch (Exception)
            {
                // Any failure while executing or reading is swallowed and reported as null, after
                // the command and connection are released.
                sQLiteCommand.Dispose();
                sQLiteConnection.Close();
                return null;
            }
        }
    }
}
