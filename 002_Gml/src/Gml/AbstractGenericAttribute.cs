/*
 * Models named, typed generic attributes and converts them to and from XML. A parser subclass
 * supplies two hooks, CreateAttribute and ToString. The shared ToNode and FromNode methods fix the
 * XML layout: the name goes in a name attribute on the given node, and the value goes in the inner
 * text of a child element named value.
 */
using Gml.Parsers;
using System.Xml;

namespace Gml
{
    public abstract class AbstractGenericAttribute
	{
		#region Properties
		public readonly string Name;
		#endregion
		#region Constructors
		public AbstractGenericAttribute(string name)
		{
			Name = name;
		}
		#endregion
	}
    #region AbstractGenericAttribute<T>
    public abstract class AbstractGenericAttribute<T> : AbstractGenericAttribute
    {
        #region Properties
        public readonly T Value;
        #endregion
        #region Constructors
        public AbstractGenericAttribute(string name, T value) : base(name)
        {
            Value = value;
        }
        #endregion
    }
    #region AbstractGenericAttributeParser
    public abstract class AbstractGenericAttributeParser<A, T> : INodeParser<A> where A : AbstractGenericAttribute<T>
    {
        #region Parse
        /// <summary>
        /// ToString and CreateAttribute must agree on the text form so that a value written by
        /// ToNode reads back through FromNode.
        /// </summary>
        protected abstract string ToString(T attributeValue);
        protected abstract A CreateAttribute(string attributeName, string attributeValueAsString);
        #endregion
        #region Constructors
        protected AbstractGenericAttributeParser() { }
        #endregion
        #region Serialize
        /// <summary>
        /// Writes into a node the caller already created. The value child is placed in the generics
        /// namespace, and its text comes from the subclass ToString.
        /// </summary>
        public void ToNode(XmlNode node, A value)
        {
            CityGmlParser.Standards.W3C.Xml.Core.Extensions.CreateAndAppendAttribute(node, "name", value.Name);
            CityGmlParser.Standards.W3C.Xml.Core.Extensions.CreateAndAppendElement(node, GenericsSchemaUtility.NameSpace, "value").InnerText = ToString(value.Value);
        }
        #endregion
        #region Deserialize
        /// <summary>
        /// A node without a name attribute makes node.Attributes["name"] null, so reading Value
        /// throws. The value text is handed to CreateAttribute unparsed, so each subclass decides
        /// how it is converted.
        /// </summary>
        public A FromNode(XmlNode node)
        {
            return CreateAttribute(node.Attributes["name"].Value, CityGmlParser.Standards.W3C.Xml.Core.Extensions.FindChildNodeByLocalName(node, "value").InnerText);
        }
        #endregion
    }
    #endregion
    #endregion
}
