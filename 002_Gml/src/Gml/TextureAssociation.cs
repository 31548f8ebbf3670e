/*
 * Holds one texture target: a uri attribute that names the surface and a nested parameterization
 * element. The uri is captured during deserialization and exposed without its leading '#' through
 * UriId. It is written back as an attribute when serializing.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class TextureAssociation : SingleInnerClassNodeProperty<AbstractTextureParameterization>
    {
        public string UriId
        {
            get
            {
                // Strips one leading '#', so "#poly1" gives "poly1". An empty or unprefixed value
                // is returned unchanged, and the setter adds the '#' back.
                if (!string.IsNullOrEmpty(Uri) && Uri[0] == '#')
                {
                    return Uri.Substring(1);
                }
                else
                {
                    return Uri;
                }
            }
            set
            {
                Uri = "#" + value;
            }
        }

        private string Uri = string.Empty;

        public TextureAssociation(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Visualization.VisualizationBehaviour visualizationBehaviour)
            : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
        }

        protected override void OnDeserializeUnrecognizedAttribute(XmlAttribute attribute, GmlDeserializationInformation deserializationInformation)
        {
            // Only the uri attribute is kept here; any other attribute goes to the base handling.
            if(attribute.LocalName == "uri")
            {
                Uri = attribute.Value;
            }
            else
            {
                base.OnDeserializeUnrecognizedAttribute(attribute, deserializationInformation);
            }
        }

        public override void Serialize(XmlNode parentNode)
        {
            // An association without a parameterization is not written at all, and its uri is
            // dropped with it.
            if (Element != null)
            {
                //The mightmarish hack zone to deal with tough to handle elements like this one:
                XmlNode textureAssociationNode = parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName);
                textureAssociationNode.CreateAndAppendAttribute(XmlNameSpace.Empty, "uri", Uri);
                Element.Serialize(textureAssociationNode);
            }
        }
    }
}
