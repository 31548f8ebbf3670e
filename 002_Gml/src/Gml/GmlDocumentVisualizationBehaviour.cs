namespace Gml
{
    /// <summary>
    /// How a document builds its visualization tree: a node for every object, or property contents in their parent's node.
    /// </summary>
    public enum GmlDocumentVisualizationBehaviour
    {
        CreateVisualizationNodeForEverthing,
        ForcePropertiesUseParentVisualizationNode
    }
}
