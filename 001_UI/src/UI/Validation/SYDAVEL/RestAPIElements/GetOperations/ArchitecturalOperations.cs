/*
 * Asks the remote API, through the "csv" category of Getter, whether a property identifier matches
 * neighbourhood, parcel, block, independent-section, file and document values. Each method adds
 * its own path segment and its arguments to the query string and turns the plain response body
 * into a boolean using the same rule. Arguments are inserted into the path as they are. HTTP
 * failures from Getter propagate to the caller.
 */
using System;

namespace UI.Validation.SYDAVEL.RestAPIElements.GetOperations
{
    public sealed class ArchitecturalOperations
    {
        #region Methods

        /// <summary>
        /// Requests "/api/csv/zeminref/{id}", so it asks about the property identifier alone.
        /// </summary>
        public static bool CheckTakbisPropertyIdentityNumber(String takbisPropertyID)
        {
            var query = "zeminref/" + takbisPropertyID;
            var result = Getter.GetCsvDataFromApi(query);
            // The response body is true only when it parses as an int and is not the exact text
            // "0". For example, "3" gives true, "0" gives false, "00" parses but differs from "0"
            // and gives true, and a quoted "\"1\"" does not parse and gives false.
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule as above, with a "zeminmahalle" segment followed by the property identifier
        /// and the neighbour identifier.
        /// </summary>
        public static bool CheckPropertyIDNeighbourID(String takbisPropertyID, String neighbourID)
        {
            var query = "zeminmahalle/" + takbisPropertyID + "/" + neighbourID;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, with a "zeminparsel" segment and the parcel number appended after the
        /// property identifier.
        /// </summary>
        public static bool CheckPropertyIDParcelNo(String takbisPropertyID, String parcelNo)
        {
            var query = "zeminparsel/" + takbisPropertyID + "/" + parcelNo;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, with a "zeminada" segment and the block number appended.
        /// </summary>
        public static bool CheckPropertyIDBlockNo(String takbisPropertyID, String blockNo)
        {
            var query = "zeminada/" + takbisPropertyID + "/" + blockNo;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, with a "zeminbagimsizbolum" segment and the independent-section number
        /// appended.
        /// </summary>
        public static bool CheckPropertyIDISnumber(String takbisPropertyID, String ISnumber)
        {
            var query = "zeminbagimsizbolum/" + takbisPropertyID + "/" + ISnumber;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, with a "zeminbagimsizzemin" segment and the independent-section property
        /// identifier appended.
        /// </summary>
        public static bool CheckPropertyIDISPropertyID(String takbisPropertyID, String ISPropertyID)
        {
            var query = "zeminbagimsizzemin/" + takbisPropertyID + "/" + ISPropertyID;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// The only check with three path parts after its segment: the property identifier, then
        /// the file name, then the document reference.
        /// </summary>
        public static bool CheckPropertyIDFileDocument(String takbisPropertyID, String fileName, String documentRef)
        {
            var query = "zemindosyabelge/" + takbisPropertyID + "/" + fileName + "/" + documentRef;
            var result = Getter.GetCsvDataFromApi(query);
            if (int.TryParse(result, out int resultInt))
            {
                if (result == "0")
                    return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// Same rule, with a "zemindosya" segment and the file name appended.
        /// </summary>
        public static bool CheckPropertyIDFile(String takbisPropertyID, String fileName)
        {
            var query = "zemindosya/" + takbisPropertyID + "/" + fileName;
            var result = Getter.GetCsvDataFromApi(query);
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
