namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// Identity token of one build of a visualization tree: a model made under another marker is made again.
    /// </summary>
    public sealed class VisualizationMarker
    {
    }
}
