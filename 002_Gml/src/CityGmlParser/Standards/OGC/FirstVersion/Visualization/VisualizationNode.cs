using System.Collections.Generic;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;

namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// A node of the visualization tree: its child nodes, the models placed in it and information pairs (id, name, class ...).
    /// </summary>
    public class VisualizationNode
    {
        public readonly VisualizationDocument Document;
        public readonly string Name;
        public readonly List<VisualizationNode> Children = new List<VisualizationNode>();
        public readonly List<KeyValuePair<ILocalizedString, ILocalizedString>> Informations = new List<KeyValuePair<ILocalizedString, ILocalizedString>>();
        public readonly List<VisualizationModelInstance> VisualizationSurfaceNodes = new List<VisualizationModelInstance>();

        internal VisualizationNode(VisualizationDocument document, string name)
        {
            Document = document;
            Name = name;
        }

        public VisualizationNode AppendChild(string name)
        {
            var child = new VisualizationNode(Document, name);
            Children.Add(child);
            return child;
        }
    }
}
