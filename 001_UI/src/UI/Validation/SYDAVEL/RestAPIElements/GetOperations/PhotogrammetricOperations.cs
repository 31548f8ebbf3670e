/*
 * Runs the same property-identifier checks as ArchitecturalOperations, but against the API's
 * "shapedata" category, for block, parcel, neighbourhood and the identifier alone. Each method
 * returns true only when the response body parses as an int and is not exactly "0". For example,
 * "5" gives true, while "0" or non-numeric text gives false. Request failures thrown by Getter
 * reach the caller unchanged.
 */
using System;

namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class PhotogrammetricOperations
    {
        #region Methods

        public static bool CheckPropertyIDBlockNo(String takbisPropertyID, String blockNo)
        {
            var query = "zeminada/" + takbisPropertyID + "/" + blockNo;
            var result = Getter.GetShapeDataFromApi(query);
            // A body such as "2" counts as a match, while an empty body fails the int parse and
            // returns false.
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        public static bool CheckPropertyIDParcelNo(String takbisPropertyID, String parcelNo)
        {
            var query = "zeminparsel/" + takbisPropertyID + "/" + parcelNo;
            var result = Getter.GetShapeDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        public static bool CheckPropertyIDNeighbourID(String takbisPropertyID, String neighbourID)
        {
            var query = "zeminmahalle/" + takbisPropertyID + "/" + neighbourID;
            var result = Getter.GetShapeDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        public static bool CheckTakbisPropertyIdentityNumber(String takbisPropertyID)
        {
            var query = "zeminref/" + takbisPropertyID;
            var result = Getter.GetShapeDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        #endregion
    }
}
