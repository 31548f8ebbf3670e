namespace CityGmlParser.Standards.OGC.FirstVersion.Localization
{
    /// <summary>
    /// A text that can be read in each <see cref="Language"/>.
    /// </summary>
    public interface ILocalizedString
    {
        string this[Language language] { get; }

        string Current { get; }
    }
}
