namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// A text that is the same in every language (an id, a name, a number).
    /// </summary>
    public sealed class IndependentString : ILocalizedString
    {
        public readonly string Value;

        public IndependentString(string value)
        {
            Value = value;
        }

        public string this[Language language]
        {
            get { return Value; }
        }

        public string Current
        {
            get { return Value; }
        }
    }
}
