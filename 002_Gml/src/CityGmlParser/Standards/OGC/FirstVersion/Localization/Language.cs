namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// A language of the localized strings; <see cref="Current"/> is the one texts are shown in.
    /// </summary>
    public sealed class Language
    {
        public static readonly Language Turkish = new Language();

        public static readonly Language English = new Language();

        public static Language Current = Turkish;

        private Language()
        {
        }
    }
}
