/*
 * Fills a template in two steps: it reads the template in the requested language, then replaces
 * every added key with its value. Current and the implicit conversion to string both read
 * Language.Current when they are evaluated.
 */
using System.Collections.Generic;

namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// A localized template whose keys (e.g. "$LineNumber$") are replaced by the values added to it.
    /// </summary>
    public sealed class TemplatedLocalizedString : Dictionary<string, string>, ILocalizedString
    {
        public readonly ILocalizedString Template;

        public TemplatedLocalizedString(ILocalizedString template)
        {
            Template = template;
        }

        public string this[Language language]
        {
            get
            {
                string text = Template[language];
                foreach (var pair in this)
                {
                    // Replacements run one after another in dictionary enumeration order, so a
                    // value that contains another key may itself be replaced by a later pair.
                    text = text.Replace(pair.Key, pair.Value);
                }
                return text;
            }
        }

        public string Current
        {
            get { return this[Language.Current]; }
        }

        public static implicit operator string(TemplatedLocalizedString value)
        {
            return value.Current;
        }
    }
}
