/*
 * A single nested-object property whose element is built by the shared Factory, which receives the
 * XML node and the owning document.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class SingleClassNodeProperty<T> : AbstractSingleClassNodeProperty<T> where T : AbstractGmlNodeObject
    {
        public SingleClassNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour)
            : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
        }

        protected override T CreateElement(XmlNode node)
        {
            return Factory.Instance.CreateInstance<T>(node, OwnerDocument);
        }
    }
}
