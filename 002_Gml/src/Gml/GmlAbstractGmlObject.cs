/*
 * Root of the GML object model: it records the owner document and the XML namespace and local name
 * under which an object is read and written, plus a disposed flag. Disposal here only sets that
 * flag; subclasses release their own members first and then call this base.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractGmlObject
    {
        public readonly IGmlDocument OwnerDocument;

        public readonly XmlNameSpace GmlNameSpace;

        public readonly String GmlLocalName;

        private bool disposed = false;


        public AbstractGmlObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName)
        {
            this.OwnerDocument = ownerDocument;
            this.GmlNameSpace = gmlNameSpace;
            this.GmlLocalName = gmlLocalName;
        }

        public AbstractGmlObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
        {
            this.OwnerDocument = ownerDocument;
            this.GmlNameSpace = gmlNameSpace;
            // The runtime class name becomes the element name, so a subclass named after its
            // element needs no explicit name.
            this.GmlLocalName = this.GetType().Name;
        }


        public bool Disposed
        {
            get { return disposed; }
        }


        public virtual void DisposeGmlObject()
        {
            disposed = true;
        }

        public virtual void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            target.Add(this.GmlNameSpace);
        }
    }
}
