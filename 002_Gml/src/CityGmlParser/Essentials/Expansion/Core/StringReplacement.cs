/*
 * One placeholder-to-value substitution that swaps every occurrence of the placeholder in a
 * string.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public sealed class StringReplacement
    {
        public string PlaceHolder;
        public string Value;

        public StringReplacement()
        {
        }

        public StringReplacement(string placeHolder, string value)
        {
            PlaceHolder = placeHolder;
            Value = value;
        }

        /// <summary>
        /// Returns a new string and leaves s as it was.
        /// </summary>
        public string Apply(string s)
        {
            return s.Replace(PlaceHolder, Value);
        }
    }
}
