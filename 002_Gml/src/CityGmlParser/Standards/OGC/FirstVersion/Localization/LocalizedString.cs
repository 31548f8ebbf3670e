using System.Collections.Generic;

namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// A text given in each language: <c>new LocalizedString { { Language.Turkish, "..." }, { Language.English, "..." } }</c>.
    /// </summary>
    public class LocalizedString : Dictionary<Language, string>, ILocalizedString
    {
        public string Current
        {
            get { return this[Language.Current]; }
        }
    }
}
