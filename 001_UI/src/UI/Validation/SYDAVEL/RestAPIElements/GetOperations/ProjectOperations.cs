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
            var projectList = JsonConvert.DeserializeObject<Project[]>(result);
            return projectList;

        }
        #endregion
    }
}
