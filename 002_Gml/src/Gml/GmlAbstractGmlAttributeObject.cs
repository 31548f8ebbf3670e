/*
 * Base for GML values stored as XML attributes: a subclass reads from one XmlAttribute, writes
 * onto an owning node and reports through HasValue whether a value is present.
 */
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractGmlAttributeObject : AbstractGmlObject
    {
        public AbstractGmlAttributeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName):base(ownerDocument,gmlNameSpace,gmlLocalName)
        {

        }

        public override void DisposeGmlObject()
        {
            base.DisposeGmlObject();
        }
        public abstract void Serialize(XmlNode ownerNode);
        public abstract void DeSerialize(XmlAttribute attribute);
        public abstract bool HasValue
        {
            get;
        }
    }
}
