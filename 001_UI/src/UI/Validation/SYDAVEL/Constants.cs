/*
 * Collects the table and column names used for parcel and district lookups, plus the database
 * paths and service URLs shared by the validation code. The const names are fixed at compile time.
 * The path fields are plain statics with no initializer, so they stay null until something assigns
 * them. The two URLs are read from application settings when the class is first used.
 */
using System.Configuration;

namespace UI.Validation.SYDAVEL
{
    /// <summary>
    /// This class owns only constants!
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Parcel related file names, table names and column names
        /// </summary>
        public const string PARCEL_DATABASE_RELATIVE_PATH = "parcel.sqlite";
        public const string PARCEL_DATABASE_TABLE_NAME = "parsel";
        public const string PARCEL_NEIGHBOURHOODREF_COLUMN_NAME = "mahalleid";
        public const string PARCEL_PROPERTYNUMBER_COLUMN_NAME = "zeminref";
        public const string PARCEL_BLOCKNUMBER_COLUMN_NAME = "adano";
        public const string PARCEL_PARCELNO_COLUMN_NAME = "parselno";
        public static string PARCEL_DATABASE_PATH;
        public static string CITY_DATABASE_PATH;

        public static string TOWN_DATABASE_PATH;
        /// <summary>
        /// District related file names, table names and column names
        /// </summary>
        public const string DISTRICT_DATABASE_TABLE_NAME = "alanlar";
        public const string DISTRICT_NEIGHBOURHOODREF_COLUMN_NAME = "MahalleRef";
        public const string DISTRICT_BLOCKNUMBER_COLUMN_NAME = "AdaNo";
        public const string DISTRICT_PARCEL_COLUMN_NAME = "ParselNo";
        public const string DISTRICT_PROPERTYNUMBER_COLUMN_NAME = "AnaTasinmazZeminRef";
        public const string DISTRICT_FILENAME_COLUMN_NAME = "DosyaAdi";
        public const string DISTRICT_DOCREF_COLUMN_NAME = "BelgeRef";
        public const string DISTRICT_ISPROPERTYNUMBER_COLUMN_NAME = "BagimsizBolumZeminRef";
        public const string DISTRICT_ISNUMBER_COLUMN_NAME = "BagimsizBolumNo";
        public const string DISTRICT_ISSTOREY_COLUMN_NAME = "BagimsizBolumKat";
        public const string DISTRICT_BLOCKNAME_COLUMN_NAME = "BagimsizBolumBlok";
        public static string DISTRICT_DATABASE_PATH;

        /// <summary>
        /// AppSettings.Get yields null when the key is missing. PostMethods joins baseURL directly
        /// to paths that begin with "/api/", with no separator added.
        /// </summary>
        public static string baseURL = ConfigurationManager.AppSettings.Get("RESTapiURL");
        public static string codeListURL = ConfigurationManager.AppSettings.Get("CodeListURL");
    }
}
