using System;

namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class UserOperations
    {
        #region Methods
        /// <summary>
        /// Returns the user id given by the API, or -1 if no valid id is returned.
        /// </summary>
        public static int AddOrGetUser(String TCNo, String nameSurname, String sicilNo)
        {
            var query = TCNo + "/" + nameSurname + "/" + sicilNo;
            var result = Getter.GetUserDataFromApi(query);
            // Drops the first and last characters, e.g. "\"15\"" becomes "15". A reply shorter
            // than two characters throws here.
            result = result.Substring(1, result.Length - 2);
            // A returned id of 0 and an unparseable reply both map to -1.
            if (result == "0")
            {
                return -1;
            }
            if (int.TryParse(result, out int resultInt))
            {
                return resultInt;
            }
            return -1;
        }
        #endregion
    }
}
