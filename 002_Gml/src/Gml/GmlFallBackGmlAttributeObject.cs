/*
 * Keeps an XML attribute that no property recognised as its raw string and writes it back
 * unchanged under its original namespace and local name.
 */
using System;
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class FallBackGmlAttributeObject : AbstractGmlAttributeObject
    {
        public string Value = String.Empty;

        public FallBackGmlAttributeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName):base(ownerDocument,gmlNameSpace,gmlLocalName)
        {
        }

        public override void DeSerialize(XmlAttribute attribute)
        {
            this.Value = attribute.Value;
        }

        public override void Serialize(XmlNode ownerNode)
        {
            ownerNode.CreateAndAppendAttribute(this.GmlNameSpace, this.GmlLocalName, this.Value);
        }

        public override bool HasValue
        {
            // A fallback attribute always reports a value, even when the stored string is empty.
            get { return true; }
        }
    }
}
