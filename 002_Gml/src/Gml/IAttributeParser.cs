using System.Xml;

namespace Gml
{
    /// <summary>
    /// Reads a value from an XML attribute and writes it back.
    /// </summary>
    public interface IAttributeParser<T>
    {
        T FromNodeAttribute(XmlAttribute attribute);

        void ToNodeAttribute(XmlAttribute attribute, T value);
    }
}
