/*
 * Fetches "/api/log/{projectID}" and deserializes the JSON body into an array of LogEntry with
 * Json.NET.
 */
using Newtonsoft.Json;


namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class LogOperations
    {
        #region Methods
        public static LogEntry[] GetLogEntriesGivenProjectID(int projectID)
        {
            var query = projectID.ToString();
            var result = Getter.GetLogDataFromApi(query);
            return JsonConvert.DeserializeObject<LogEntry[]>(result);
        }
        #endregion
    }
}
