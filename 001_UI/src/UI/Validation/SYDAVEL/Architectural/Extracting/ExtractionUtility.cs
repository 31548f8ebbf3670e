/*
 * Static helpers that copy every value of one named generic attribute of a city object into a
 * typed array. Each helper reads one of the object's attribute lists (int, string, double or
 * date), filters it by name through GeneralUtilities.FilterByName, and copies the values in list
 * order. All four return null, never an empty array, when nothing matches. The extraction classes
 * store that null in their project properties to mean the attribute is absent.
 */
using Gml;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class ExtractionUtility
    {
        /// <summary>
        /// Get int attribute value(array).
        /// </summary>
        /// <param name="cityObject">City object.</param>
        /// <param name="name">Attribute name.</param>
        public static long[] GetIntAttributeValueArray(AbstractCityObject cityObject, string name)
        {
            var attributes = GeneralUtilities.FilterByName(cityObject.IntAttributes, name);
            // For example, two int attributes named "elevatorCount" holding 2 and 3 give [2, 3],
            // and no such attribute gives null.
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                // The array length equals the number of matches, so repeated attributes are kept
                // as extra entries. Callers such as the volume validator report Length != 1 as a
                // duplicate.
                var result = new long[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Get string attribute value(array).
        /// </summary>
        /// <param name="cityObject">City object.</param>
        /// <param name="name">Attribute name.</param>
        public static string[] GetStringAttributeValueArray(AbstractCityObject cityObject, string name)
        {
            var attributes = GeneralUtilities.FilterByName(cityObject.StringAttributes, name);
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                var result = new string[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Get double attribute value(array).
        /// </summary>
        /// <param name="cityObject">City object.</param>
        /// <param name="name">Attribute name.</param>
        public static double[] GetDoubleAttributeValueArray(AbstractCityObject cityObject, string name)
        {
            var attributes = GeneralUtilities.FilterByName(cityObject.DoubleAttributes, name);
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                var result = new double[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Get date attribute value(array).
        /// </summary>
        /// <param name="cityObject">City object.</param>
        /// <param name="name">Attribute name.</param>
        public static string[] GetDateAttributeValueArray(AbstractCityObject cityObject, string name)
        {
            // Date values are copied as the strings they are stored as, with no parsing, so any
            // format check is left to the caller.
            var attributes = GeneralUtilities.FilterByName(cityObject.DateAttributes, name);
            if (attributes != null && attributes.Count > 0 && attributes[0] != null)
            {
                var result = new string[attributes.Count];
                for (int i = 0; i < attributes.Count; i++)
                {
                    result[i] = attributes[i].Value;
                }
                return result;
            }
            return null;
        }
    }
}
