/*
 * Builds, for one building of a parsed city model, a snapshot of its project attributes and, when
 * it can, the matching parcel row from a local SQLite database. The constructor first copies the
 * named integer, string and double attributes into BuildingProjectProperties, rewriting a first
 * property identity number of 0 to -1. It then uses that first identity number to query the parcel
 * table. Both results go into readonly fields, so each is computed once per instance and only read
 * after that. DatabaseInformation is null when the identity number is missing or -1, when no row
 * matches, or when reading the row throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.Extracting
{
    public sealed class BuildingExtraction
    {
        public readonly Gml.CityModel Model;

        public readonly Gml.Building Building;

        public readonly BuildingProjectProperties ProjectProperties;

        /// <summary>
        /// Null when no parcel row is available; ValidatorContainer runs its database validators
        /// only when this is set.
        /// </summary>
        public readonly BuildingDBInformation DatabaseInformation;

        public BuildingExtraction(Gml.CityModel model, Gml.Building building)
        {
            this.Model = model;
            this.Building = building;
            // ProjectProperties must be assigned first, because FillDatabaseInformation reads
            // TakbisPropertyIdentityNumber from it; with the order swapped it would dereference
            // null.
            this.ProjectProperties = FillProjectProperties();
            this.DatabaseInformation = FillDatabaseInformation();
        }

        private BuildingDBInformation FillDatabaseInformation()
        {
            // Only the first identity number is used. -1 is the value FillProjectProperties leaves
            // for an input of 0, so such buildings get no lookup.
            if(this.ProjectProperties.TakbisPropertyIdentityNumber == null || this.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1)
            {
                return null;
            }
            else
            {
                


                // The connection is opened and the command built before the try, so an error while
                // opening the database escapes from the constructor rather than giving null.
                SQLiteConnection conn = new SQLiteConnection("Data Source = " + Constants.PARCEL_DATABASE_PATH + "; Version = 3");
                string sql = "select * from parsel where zeminref = @zeminref";
                conn.Open();
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                // The key is bound as a parameter holding its decimal text, e.g. 12345 is sent as
                // "12345".
                command.Parameters.AddWithValue("@zeminref", this.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString());
                try
                {
                    BuildingDBInformation buildingDBInformation = new BuildingDBInformation();
                    SQLiteDataReader reader = command.ExecuteReader();
                    if (reader.HasRows)
                    {
                        // Only the first matching row is read; further rows with the same zeminref
                        // are ignored.
                        if (reader.Read())
                        {
                            // Convert.ToInt64 throws on DBNull or non-numeric text; that reaches
                            // the catch below, and the whole lookup then yields null.
                            buildingDBInformation.MahalleID = Convert.ToInt64(reader["mahalleid"]);
                            buildingDBInformation.KimlikNo = Convert.ToInt64(reader["kimlikno"]);
                            buildingDBInformation.ZeminRef = Convert.ToInt64(reader["zeminref"]);
                            buildingDBInformation.AdaNo = reader["adano"].ToString();
                            buildingDBInformation.ParselNo = reader["parselno"].ToString();
                        }
                    }
                    else
                    {
                        // The fallback to the row stored under zeminref '-1' applies only when the
                        // first identity number is 0.
                        if(this.ProjectProperties.TakbisPropertyIdentityNumber[0] == 0)
                        {
                            reader.Close();
                            command.Dispose();
                            conn.Close();
                            sql = "select * from parsel where zeminref = '-1'";
                            conn.Open();
                            command = new SQLiteCommand(sql, conn);
                            reader = command.ExecuteReader();
                            if (reader.HasRows)
                            {
                                if (reader.Read())
                                {
                                    buildingDBInformation.MahalleID = Convert.ToInt64(reader["mahalleid"]);
                                    buildingDBInformation.KimlikNo = Convert.ToInt64(reader["kimlikno"]);
                                    buildingDBInformation.ZeminRef = Convert.ToInt64(reader["zeminref"]);
                                    buildingDBInformation.AdaNo = reader["adano"].ToString();
                                    buildingDBInformation.ParselNo = reader["parselno"].ToString();
                                }
                            }
                            else
                            {
                                buildingDBInformation = null;
                            }
                        }
                        else
                        {
                            buildingDBInformation = null;
                        }
                        
                    }
                    reader.Close();
                    command.Dispose();
                    conn.Close();

                    return buildingDBInformation;
                }
                catch (Exception)
                {
                    // Any failure while reading discards the partly filled object, so callers
                    // cannot tell a read error from a missing row.
                    command.Dispose();
                    conn.Close();
                    return null;
                }

                
            }
        }

        private BuildingProjectProperties FillProjectProperties()
        {

            // Each property holds every value of the attributes with that name, or null when there
            // are none; FillDatabaseInformation and NamePropertyValidator read only index 0.
            BuildingProjectProperties buildingProjectProperties = new BuildingProjectProperties()
            {
                ConstructionID = this.GetStringAttributeValueArray("constructionID"),
                TakbisNeighbourhoodReference = this.GetIntAttributeValueArray("takbisNeighbourhoodReference"),
                TakbisPropertyIdentityNumber = this.GetIntAttributeValueArray("takbisPropertyIdentityNumber"),
                BlockNumber = this.GetStringAttributeValueArray("blockNumber"),
                ParcelNumber = this.GetStringAttributeValueArray("parcelNumber"),
                TenderRegistrationNumber = this.GetStringAttributeValueArray("tenderRegistrationNumber"),
                BuildingType = this.GetIntAttributeValueArray("buildingType"),
                RoofProjectionArea = this.GetDoubleAttributeValueArray("roofProjectionArea"),
                MaksIdentityNumber = this.GetIntAttributeValueArray("maksIdentityNumber")
                
            };

            // Example: an identity list {0, 55} becomes {-1, 55}; only the first element is
            // rewritten. The array was just allocated by GetIntAttributeValueArray, so the
            // building's own attributes stay unchanged.
            if (buildingProjectProperties.TakbisPropertyIdentityNumber != null && buildingProjectProperties.TakbisPropertyIdentityNumber[0] == 0)
            {
                buildingProjectProperties.TakbisPropertyIdentityNumber[0] = -1;
            }

            return buildingProjectProperties;
        }

        /// <summary>
        /// Returns the values of the integer attributes FilterByName yields for the name, in that
        /// order. It returns null when that list is null or empty or its first entry is null; only
        /// the first entry is checked.
        /// </summary>
        private long[] GetIntAttributeValueArray(string name)
        {
            List<Gml.IntAttribute> attributes = GeneralUtilities.FilterByName(this.Building.IntAttributes, name);
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                long[] result = new long[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            else
                return null;
        }

        /// <summary>
        /// Same as the integer version, except the null result also covers a first value that is
        /// null or empty; later empty values are copied as they are.
        /// </summary>
        private string[] GetStringAttributeValueArray(string name)
        {
            List<Gml.StringAttribute> attributes = GeneralUtilities.FilterByName(this.Building.StringAttributes, name);
            if (attributes != null && attributes.Count > 0 && !String.IsNullOrEmpty(attributes[0].Value))
            {
                string[] result = new string[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            else
                return null;
        }

        private double[] GetDoubleAttributeValueArray(string name)
        {
            List<Gml.DoubleAttribute> attributes = GeneralUtilities.FilterByName(this.Building.DoubleAttributes, name);
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                double[] result = new double[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Holds one parcel row as filled by FillDatabaseInformation: mahalleid, kimlikno and zeminref
    /// converted to long, adano and parselno kept as text.
    /// </summary>
    public sealed class BuildingDBInformation
    {
        public long MahalleID;
        public long KimlikNo;
        public long ZeminRef;
        public string AdaNo;
        public string ParselNo;
    }
}
