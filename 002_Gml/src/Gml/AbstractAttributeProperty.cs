/*
 * Base for properties stored as XML attributes; the constructor only passes owner document,
 * namespace and local name on.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractAttributeProperty : AbstractGmlAttributeObject
    {
        public AbstractAttributeProperty(IGmlDocument ownerDocument,XmlNameSpace gmlNameSpace,string gmlLocalName):base(ownerDocument,gmlNameSpace, gmlLocalName) 
        {

        }
    }
}
