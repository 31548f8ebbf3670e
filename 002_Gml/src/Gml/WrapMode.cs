namespace Gml
{
    /// <summary>
    /// CityGML app:WrapModeType.
    /// </summary>
    public enum WrapMode
    {
        none,
        wrap,
        mirror,
        clamp,
        border
    }
}
