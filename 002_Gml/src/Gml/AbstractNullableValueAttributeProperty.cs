/*
 * Wraps an optional struct value stored in an XML attribute. A null value means absent: nothing is
 * written and HasValue is false. Subclasses supply the conversion between attribute text and T.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using System.Xml;

namespace Gml
{
    public abstract class AbstractNullableValueAttributeProperty<T> : AbstractAttributeProperty where T : struct
    {
        /// <summary>
        /// Starts as the default passed to the constructor, which may itself be null, so an
        /// attribute missing from the input keeps that default.
        /// </summary>
        public T? Value;
        protected abstract T ParseFromAttribute(XmlAttribute xmlAttribute);
        protected abstract void WriteToAttribute(XmlAttribute xmlAttribute, T value);
        public AbstractNullableValueAttributeProperty(IGmlDocument ownerDocument, T? defaultValue, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName) 
        {
            Value = defaultValue;
        }
        public override void DisposeGmlObject()
        {
            Value = null;
            base.DisposeGmlObject();
        }

        /// <summary>
        /// The attribute is created only when a value exists, so a null Value leaves ownerNode with
        /// no attribute at all.
        /// </summary>
        public sealed override void Serialize(XmlNode ownerNode)
        {
            if (HasValue)
            {
                WriteToAttribute(ownerNode.CreateAndAppendAttribute(GmlNameSpace, GmlLocalName), Value.Value);
            }
        }
        /// <summary>
        /// Overwrites any default with the parsed value. Errors from ParseFromAttribute are passed
        /// on to the caller.
        /// </summary>
        public sealed override void DeSerialize(XmlAttribute attribute) { Value = ParseFromAttribute(attribute); }
        public override bool HasValue { get { return Value != null; } }
    }
}
