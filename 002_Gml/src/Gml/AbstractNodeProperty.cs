/*
 * Common base for properties stored as child XML elements. It keeps a prefixed name and a
 * visualization setting that derived classes use when building the visualization tree.
 */
using Gml.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public abstract class AbstractNodeProperty : AbstractGmlNodeObject
    {
        public readonly string GmlName;
        public readonly Gml.Visualization.VisualizationBehaviour VisualizationBehaviour;
        public AbstractNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour) : base(ownerDocument, gmlNameSpace, gmlLocalName) 
        {
            // The namespace and local name are joined with a colon. For example, NameSpace "gml"
            // and local name "name" give "gml:name".
            GmlName = GmlNameSpace.NameSpace + ":" + GmlLocalName;
            VisualizationBehaviour = visualizationBehaviour;
        }
    }
}
