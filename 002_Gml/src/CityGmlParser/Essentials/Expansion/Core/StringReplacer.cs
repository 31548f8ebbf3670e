/*
 * Ordered list of substitutions applied in sequence to a string.
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Expansion.Core
{
    public sealed class StringReplacer : List<StringReplacement>
    {
        public string Apply(string s)
        {
            if (s != null)
            {
                // Each substitution runs on the previous output, so {A to B, B to C} turns "A"
                // into "C".
                for (int i = 0; i < Count; i++)
                {
                    s = this[i].Apply(s);
                }
            }

            return s;
        }
    }
}
