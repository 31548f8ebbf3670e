namespace Gml
{
    /// <summary>
    /// CityGML app:TextureTypeType.
    /// </summary>
    public enum TextureType
    {
        specific,
        typical,
        unknown
    }
}
