/*
 * Creates XML elements, attributes and comments through the owner document of a node and appends
 * them there. It can also find a direct child by local name. Each creation first resolves the
 * document and the namespace URI, then creates the node and appends it in one call.
 */
using System.Xml;

namespace CityGmlParser.Standards.W3C.Xml.Core
{
    /// <summary>
    /// Creation and search of XML nodes under a given node.
    /// </summary>
    public static class Extensions
    {
        private static XmlDocument Document(XmlNode node)
        {
            // A document node has a null OwnerDocument, so the node itself is used to create the
            // new nodes.
            return node as XmlDocument ?? node.OwnerDocument;
        }

        /// <summary>
        /// The URI of <paramref name="nameSpace"/>; one given by prefix only is looked up in the scope of <paramref name="node"/>.
        /// </summary>
        private static string URI(XmlNode node, XmlNameSpace nameSpace)
        {
            // Example: for prefix "gml" with an empty URI, this takes the URI bound to "gml" in
            // the node's scope, or an empty string if none is bound.
            return nameSpace.URI.Length == 0 && nameSpace.NameSpace.Length != 0 ? node.GetNamespaceOfPrefix(nameSpace.NameSpace) : nameSpace.URI;
        }

        public static XmlElement CreateAndAppendElement(this XmlNode parentNode, XmlNameSpace nameSpace, string localName)
        {
            return (XmlElement)parentNode.AppendChild(Document(parentNode).CreateElement(nameSpace.NameSpace, localName, URI(parentNode, nameSpace)));
        }

        public static XmlAttribute CreateAndAppendAttribute(this XmlNode node, XmlNameSpace nameSpace, string localName)
        {
            // node.Attributes is null for nodes that are not elements, so node must be an element
            // here.
            return node.Attributes.Append(Document(node).CreateAttribute(nameSpace.NameSpace, localName, URI(node, nameSpace)));
        }

        public static XmlAttribute CreateAndAppendAttribute(this XmlNode node, XmlNameSpace nameSpace, string localName, string value)
        {
            XmlAttribute attribute = node.CreateAndAppendAttribute(nameSpace, localName);
            attribute.Value = value;
            return attribute;
        }

        public static XmlAttribute CreateAndAppendAttribute(this XmlNode node, string localName, string value)
        {
            // Uses the empty namespace, with no prefix and no URI.
            return node.CreateAndAppendAttribute(XmlNameSpace.Empty, localName, value);
        }

        public static XmlComment CreateAndAppendComment(this XmlNode node, string text)
        {
            return (XmlComment)node.AppendChild(Document(node).CreateComment(text));
        }

        public static XmlNode FindChildNodeByLocalName(this XmlNode node, string localName)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                // Only direct children are searched, and the first match wins whatever its
                // namespace; null is returned if none matches.
                if (child.LocalName == localName)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
