/*
 * A concrete list of nested objects of type T, where each item is wrapped in its own
 * SingleInnerClassNodeProperty.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class MultipleSingleInnerClassNodePropertyNodeProperty<T> : AbstractMultipleSingleInnerClassNodePropertyNodeProperty<SingleInnerClassNodeProperty<T>, T> where T : AbstractGmlNodeObject
    {
        public MultipleSingleInnerClassNodePropertyNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour = Gml.Visualization.VisualizationBehaviour.AddNode) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
        }

        /// <summary>
        /// Each new item copies the list's namespace, local name and visualization behaviour, so
        /// every item is read and written with the same element name.
        /// </summary>
        public override SingleInnerClassNodeProperty<T> CreateProperty()
        {
            return new SingleInnerClassNodeProperty<T>(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour);
        }
    }
}
