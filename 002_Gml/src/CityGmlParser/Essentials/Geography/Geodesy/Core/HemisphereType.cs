namespace CityGmlParser.Essentials.Geography.Geodesy.Core
{
    /// <summary>
    /// Selects the UTM and TM projection. The UTM lookup treats any value other than Northern as
    /// southern.
    /// </summary>
    public enum HemisphereType
    {
        Northern,
        Southern
    }
}
