/*
 * The concrete form of AbstractSingleInnerClassNodeProperty with no added behaviour; list
 * properties and the LOD-aware property build on it.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class SingleInnerClassNodeProperty<T> : AbstractSingleInnerClassNodeProperty<T> where T : AbstractGmlNodeObject
    {
        public SingleInnerClassNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
        }
    }
}
