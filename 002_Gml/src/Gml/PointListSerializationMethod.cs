namespace Gml
{
    /// <summary>
    /// How the points of a point list were read, and are written: gml:posList, gml:pos, gml:coordinates or gml:pointProperty.
    /// </summary>
    public enum PointListSerializationMethod
    {
        DontCare,
        PosList,
        Pos,
        Coordinates,
        PointProperty,
        Mixed
    }
}
