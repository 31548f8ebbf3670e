namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// A file a visualization needs (texture image, world file): its address as the document names it and its bytes.
    /// </summary>
    public sealed class VisualizationBinaryResource
    {
        public readonly string Uri;
        public readonly byte[] Content;

        public VisualizationBinaryResource(string uri, byte[] content)
        {
            Uri = uri;
            Content = content;
        }
    }
}
