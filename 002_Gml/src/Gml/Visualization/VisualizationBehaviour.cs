namespace Gml.Visualization
{
    /// <summary>
    /// How a property adds its content to the visualization tree.
    /// </summary>
    public enum VisualizationBehaviour
    {
        AddNode,
        UseParentNode,
        /// <summary>
        /// SingleStringValueNodeProperty passes this; its visualization hooks do nothing.
        /// </summary>
        Ignore,
        DontCare
    }
}
