/*
 * JSON record for one validation message, posted in lists by PostMethods.PostLogEntry; LogType is
 * a plain integer code.
 */
using Newtonsoft.Json;

namespace UI.Validation.SYDAVEL.RestAPIElements
{
    public class LogEntry
    {
        [JsonProperty("FileName")]
        public string FileName { get; set; }
        [JsonProperty("LogType")]
        public int LogType { get; set; }
        [JsonProperty("ObjectId")]
        public string ObjectId { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
