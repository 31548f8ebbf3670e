/*
 * Builds one text from a list of localized parts: it reads each part in the requested language and
 * joins them in list order.
 */
using System.Collections.Generic;
using System.Linq;

namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// Localized strings joined by spaces.
    /// </summary>
    public sealed class LocalizedStringConcatenation : List<ILocalizedString>, ILocalizedString
    {
        public string this[Language language]
        {
            // An empty list yields an empty string, and a null part text joins as an empty string.
            get { return string.Join(" ", this.Select(part => part[language])); }
        }

        public string Current
        {
            get { return this[Language.Current]; }
        }
    }
}
