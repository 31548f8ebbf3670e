using System;
using System.Collections.Generic;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    /// <summary>
    /// The document that owns the GML objects (implemented by <see cref="CityGmlDocument"/>).
    /// </summary>
    public interface IGmlDocument
    {
        /// <summary>
        /// When false, the fallback deserialization methods drop the node or attribute passed to
        /// them.
        /// </summary>
        bool FallBackDeserialization { get; }

        GmlDocumentVisualizationBehaviour VisualizationBehaviour { get; }

        /// <summary>
        /// A null result, or one of the wrong type, leaves an AbstractGMLReference unresolved and
        /// retried on next access.
        /// </summary>
        AbstractGML GetAbstractGMLInstanceById(string id);

        void AddDocumentObject(AbstractGML gmlObject);

        List<AbstractGML> FindDocumentObjectsOfType(Type type);

        XmlNameSpace NeedNameSpace(string prefix);
    }
}
