using System.Xml;

namespace Gml
{
    /// <summary>
    /// Reads a value from the text of an XML node and writes it back.
    /// </summary>
    public interface INodeParser<T>
    {
        T FromNode(XmlNode node);

        void ToNode(XmlNode node, T value);
    }
}
