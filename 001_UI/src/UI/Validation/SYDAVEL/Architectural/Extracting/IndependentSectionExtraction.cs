/*
 * Wraps one independent section object: reads its attributes into ProjectProperties, then may look
 * up its matching row in a SQLite district database. The lookup runs only when integrationState
 * exists and its first value is not 1003; DatabaseInformation is null when the lookup is skipped,
 * when the section has no takbis number, when no row matches, or when the query fails.
 * IndependentSectionDBInformation holds the column values of the first matching row.
 */
using Gml;
using System.Data.SQLite;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
	public sealed class IndependentSectionExtraction : IExtraction
	{
		public readonly BuildingExtraction BuildingExtraction;
		public readonly GenericCityObject IndependentSection;
		public readonly StoreyExtraction StoreyExtraction;
		public readonly GenericCityObject[] IndependentSectionsWithSameNumber;
		public readonly IndependentSectionProjectProperties ProjectProperties;
		public readonly int TakbisPropertyIdentityNumber;
		/// <summary>
		/// Left null unless FillDatabaseInformation runs and finds a row.
		/// </summary>
		public readonly IndependentSectionDBInformation DatabaseInformation = null;

		public IndependentSectionExtraction(BuildingExtraction buildingExtraction, GenericCityObject independentSection, StoreyExtraction storeyExtraction, GenericCityObject[] independentSectionsWithSameNumber)
		{
			BuildingExtraction = buildingExtraction;
			IndependentSection = independentSection;
			StoreyExtraction = storeyExtraction;
			IndependentSectionsWithSameNumber = independentSectionsWithSameNumber;
			// Must come before the check below, which reads ProjectProperties.
			ProjectProperties = FillProjectProperties();

			// Only the first integrationState value is checked.
			if (ProjectProperties.IntegrationState != null && ProjectProperties.IntegrationState[0] != 1003L)
			{
				DatabaseInformation = FillDatabaseInformation();
			}
		}

		IndependentSectionProjectProperties FillProjectProperties()
		{
			IndependentSectionProjectProperties projectProperties =
				new IndependentSectionProjectProperties
				{
					GeometrySuitability = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "geometrySuitability"),
					IntegrationState = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "integrationState"),
					IndependentSectionNumber = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "independentSectionNumber"),
					TakbisPropertyIdentityNumber = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "takbisPropertyIdentityNumber"),
					AdditionalNote = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "additionalNote"),
					IndependentSectionCardinalDirection = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "independentSectionCardinalDirection"),
					IndependentSectionUsage = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "independentSectionUsage"),
					PartCount = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "partCount"),
					IndependentSectionPlanNetArea = ExtractionUtility.GetDoubleAttributeValueArray(IndependentSection, "independentSectionPlanNetArea"),
					IndependentSectionPlanGrossArea = ExtractionUtility.GetDoubleAttributeValueArray(IndependentSection, "independentSectionPlanGrossArea"),
					IndependentSectionCalculatedArea = ExtractionUtility.GetDoubleAttributeValueArray(IndependentSection, "independentSectionCalculatedArea"),
					BlockName = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "blockName"),
					Entrance = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "entrance"),
					MaksIdentityNumber = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "maksIdentityNumber"),
					MaksNumaratajIdentityNumber = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "maksNumaratajIdentityNumber"),
					MaksIntegrationState = ExtractionUtility.GetIntAttributeValueArray(IndependentSection, "maksIntegrationState"),
					PropertyLot = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "propertyLot"),
					RegisteredQuality = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "registeredQuality"),
					RegisteredInstallation = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "registeredInstallation"),
					RegisteredFloorDefinition = ExtractionUtility.GetStringAttributeValueArray(IndependentSection, "registeredFloorDefinition")
				};

			return projectProperties;
		}

		IndependentSectionDBInformation FillDatabaseInformation()
		{
			// Without a section takbis number the database is never opened.
			if (ProjectProperties.TakbisPropertyIdentityNumber == null)
			{
				return null;
			}

			// The document number is the text before the first underscore of the building's first
			// ArchitecturalPlanID: "123_A" gives "123", while an ID without "_" leaves it null.
			string belgeKayitNo = null;

			if (this.BuildingExtraction.ProjectProperties.ArchitecturalPlanID[0].Contains("_"))
			{
				belgeKayitNo = this.BuildingExtraction.ProjectProperties.ArchitecturalPlanID[0].Split('_')[0];
			}

			SQLiteConnection conn = new SQLiteConnection("Data Source = " + Constants.DISTRICT_DATABASE_PATH + "; Version = 3");
			conn.Open();
			string cmdString;
			// A null or "0" document number turns the document filter off.
			bool filterByBelge = !(belgeKayitNo == null || belgeKayitNo == "0");

			if (!filterByBelge)
			{
				cmdString = "select * from alanlar where AnaTasinmazZeminRef = @mainRef AND BagimsizBolumZeminRef = @sectionRef";
			}
			else
			{
				// With the filter on, rows whose BelgeRef is null or 0 also match, besides rows
				// whose BelgeRef equals the document number.
				cmdString = "select * from alanlar where AnaTasinmazZeminRef = @mainRef AND (BelgeRef IS NULL OR BelgeRef = 0 OR BelgeRef = @belgeRef) AND BagimsizBolumZeminRef = @sectionRef";
			}

			SQLiteCommand command = new SQLiteCommand(cmdString, conn);
			// Both references are the first takbis values of the building and the section, bound
			// as strings.
			command.Parameters.AddWithValue("@mainRef", this.BuildingExtraction.ProjectProperties.TakbisPropertyIdentityNumber[0].ToString());
			command.Parameters.AddWithValue("@sectionRef", ProjectProperties.TakbisPropertyIdentityNumber[0].ToString());

			if (filterByBelge)
			{
				command.Parameters.AddWithValue("@belgeRef", belgeKayitNo);
			}

			// Execution is inside try so any failure, including a conversion error while reading,
			// returns null; the command is disposed and the connection closed on both paths.
			try
			{
				IndependentSectionDBInformation DBInformation = new IndependentSectionDBInformation();

				SQLiteDataReader reader = command.ExecuteReader();

				if (reader.HasRows)
				{
					// Only the first matching row is read; any others are ignored.
					if (reader.Read())
					{
						DBInformation.BagimsizBolumZeminRef = System.Convert.ToInt64(reader["BagimsizBolumZeminRef"]);
						DBInformation.BagimsizBolumNo = reader["BagimsizBolumNo"].ToString();
						DBInformation.BagimsizBolumBlok = reader["BagimsizBolumBlok"].ToString();
						DBInformation.BagimsizBolumKat = reader["BagimsizBolumKat"].ToString();
						DBInformation.BelgeRef = reader["BelgeRef"].ToString();
					}
				}
				else
				{
					// No matching row yields null instead of an empty object.
					DBInformation = null;
				}

				reader.Close();
				command.Dispose();
				conn.Close();

				return DBInformation;
			}
			catch (System.Exception)
			{
				command.Dispose();
				conn.Close();

				return null;
			}
		}
	}

	/// <summary>
	/// Column values copied from the first matching alanlar row.
	/// </summary>
	public sealed class IndependentSectionDBInformation
	{
		public long BagimsizBolumZeminRef;
		public string BagimsizBolumNo;
		public string BagimsizBolumBlok;
		public string BagimsizBolumKat;
		public string BelgeRef;
	}
}
