/*
 * Holds the xlink XML namespace as one shared static instance with the prefix xlink.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class xlinkSchemaUtility
    {
        public static readonly XmlNameSpace NameSpace = new XmlNameSpace("xlink", "http://www.w3.org/1999/xlink");
    }
}
