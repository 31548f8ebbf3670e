/*
 * JSON body for PostMethods.AddProject. The lower-case property names mirror the service's JSON
 * keys, and that call returns the integer reply.
 */
using Newtonsoft.Json;

namespace UI.Validation.SYDAVEL.RestAPIElements
{
    public class Project
    {
        [JsonProperty("userid")]
        public int userid { get; set; }
        [JsonProperty("projectid")]
        public int projectid { get; set; }
        [JsonProperty("projectname")]
        public string projectname { get; set; }
        [JsonProperty("firmname")]
        public string firmname { get; set; }
        [JsonProperty("ihaleno")]
        public string ihaleno { get; set; }
    }
}
