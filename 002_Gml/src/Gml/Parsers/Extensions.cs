using System;

namespace Gml.Parsers
{
    public static class Extensions
    {
        private static Char[] NullCharArray;

        /// <summary>
        /// Convenience method for splitting a string into its white-space separated components. Will remove empty substrings.
        /// </summary>
        /// <param name="s">The <see cref="string"/> to split.</param>
        /// <returns>A <see cref="string"/> Array that contains the components of <paramref name="s"/>.</returns>
        public static string[] SplitWhiteSpace(this string s)
        {
            // A null separator array makes Split break on any white-space character. Example: "
            // a\tb  c " gives "a", "b", "c".
            return s.Split(NullCharArray, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
