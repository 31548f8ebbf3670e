/*
 * A list of texture associations. CreateProperty gives each new item the list's document,
 * namespace, local name and visualization behaviour, so every entry is a TextureAssociation that
 * can capture its uri.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class TextureAssociationList : AbstractMultipleSingleInnerClassNodePropertyNodeProperty<TextureAssociation, AbstractTextureParameterization>
    {
        public TextureAssociationList(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Visualization.VisualizationBehaviour visualizationBehaviour)
            : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
        }

        public override TextureAssociation CreateProperty()
        {
            return new TextureAssociation(OwnerDocument, GmlNameSpace, GmlLocalName, VisualizationBehaviour);
        }
    }
}
