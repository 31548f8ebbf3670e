/*
 * Stores one value of any type T in an XML attribute. HasValue decides whether the attribute is
 * written. Subclasses convert between attribute text and T.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using System.Xml;

namespace Gml
{
    public abstract class AbstractValueAttributeProperty<T> : AbstractAttributeProperty
    {
        public T Value;
        protected abstract T ParseFromAttribute(XmlAttribute xmlAttribute);
        protected abstract void WriteToAttribute(XmlAttribute xmlAttribute,T value);
        public AbstractValueAttributeProperty(IGmlDocument ownerDocument, T defaultValue, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName) 
        {
            Value = defaultValue;
        }

        /// <summary>
        /// The attribute is created only when HasValue is true, so a null Value writes no
        /// attribute.
        /// </summary>
        public sealed override void Serialize(XmlNode ownerNode)
        {
            if (HasValue)
            {
                WriteToAttribute(ownerNode.CreateAndAppendAttribute(GmlNameSpace, GmlLocalName), Value);
            }
        }
        public sealed override void DeSerialize(XmlAttribute attribute) { Value = ParseFromAttribute(attribute); }
        /// <summary>
        /// For a non-nullable value type T this is always true, so such values are always written.
        /// </summary>
        public override bool HasValue { get {
                return Value != null;
            } }
    }
}
