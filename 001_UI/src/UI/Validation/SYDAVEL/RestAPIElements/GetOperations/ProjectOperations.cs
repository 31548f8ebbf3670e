/*
 * Fetches "/api/project/{userID}" and deserializes the JSON body into an array of Project with
 * Json.NET.
 */
using Newtonsoft.Json;

namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class ProjectOperations
    {
        #region Methods
        public static Project[] GetProjectIDListGivenUser(int userID)
        {
            var query = userID.ToString();
            var result = Getter.GetProjectDataFromApi(query);
            return JsonConvert.DeserializeObject<Project[]>(result);

        }
        #endregion
    }
}
