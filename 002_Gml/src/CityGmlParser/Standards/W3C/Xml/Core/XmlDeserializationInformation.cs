/*
 * Loads an XML file into an XmlDocument subclass that records the reader's line and column for
 * each element and attribute it creates. It also collects deserialization warnings that quote
 * those positions. Positions exist only for documents loaded through Load, because the subclass
 * sees a reader only while Load is running. For any other node, GetLineInformation returns null.
 * Warnings are stored as strings that are the same in every language.
 */
using System.Collections.Generic;
using System.Xml;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;

namespace CityGmlParser.Standards.W3C.Xml.Core
{
    /// <summary>
    /// Collects the warnings of a deserialization and keeps the line information of the nodes of a document loaded by <see cref="Load"/>.
    /// </summary>
    public class XmlDeserializationInformation
    {
        public sealed class LineInformation
        {
            public readonly int LineNumber;
            public readonly int LinePosition;

            public LineInformation(int lineNumber, int linePosition)
            {
                LineNumber = lineNumber;
                LinePosition = linePosition;
            }
        }

        /// <summary>
        /// XmlDocument.Load builds its nodes through the overridden CreateElement and
        /// CreateAttribute. Each new node therefore passes through Remember while the reader is
        /// still positioned at it.
        /// </summary>
        private sealed class LineInformationDocument : XmlDocument
        {
            private readonly XmlDeserializationInformation information;
            public IXmlLineInfo Reader;

            public LineInformationDocument(XmlDeserializationInformation information)
            {
                this.information = information;
            }

            public override XmlElement CreateElement(string prefix, string localName, string namespaceURI)
            {
                return Remember(base.CreateElement(prefix, localName, namespaceURI));
            }

            public override XmlAttribute CreateAttribute(string prefix, string localName, string namespaceURI)
            {
                return Remember(base.CreateAttribute(prefix, localName, namespaceURI));
            }

            /// <summary>
            /// Nodes created while Reader is null are returned unrecorded. This covers nodes made
            /// before or after Load and by later edits to the document.
            /// </summary>
            private T Remember<T>(T node) where T : XmlNode
            {
                if (Reader != null)
                {
                    // The dictionary is keyed by node. A second record for the same node replaces
                    // the first.
                    information.lineInformations[node] = new LineInformation(Reader.LineNumber, Reader.LinePosition);
                }
                return node;
            }
        }

        /// <summary>
        /// This dictionary is filled only by LineInformationDocument during Load. It keeps every
        /// recorded node referenced for as long as this object lives.
        /// </summary>
        private readonly Dictionary<XmlNode, LineInformation> lineInformations = new Dictionary<XmlNode, LineInformation>();

        public readonly List<ILocalizedString> DeserializeWarnings = new List<ILocalizedString>();

        /// <summary>
        /// Loads the XML file at <paramref name="path"/>, keeping the line and position of its elements and attributes in <paramref name="information"/>.
        /// </summary>
        public static XmlDocument Load(string path, XmlDeserializationInformation information)
        {
            var document = new LineInformationDocument(information);
            using (var reader = new XmlTextReader(path))
            {
                // DTDs are skipped and no resolver is set, so the reader opens no external
                // entities or schemas beyond the file at path.
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.XmlResolver = null;
                // The reader is attached only for the duration of document.Load. Clearing it
                // afterwards stops the returned document from recording nodes created later.
                document.Reader = reader;
                document.Load(reader);
                document.Reader = null;
            }
            return document;
        }

        /// <summary>
        /// Returns null for a null node and for a node that was not recorded during Load.
        /// </summary>
        public LineInformation GetLineInformation(XmlNode node)
        {
            LineInformation lineInformation = null;
            if (node != null)
            {
                lineInformations.TryGetValue(node, out lineInformation);
            }
            return lineInformation;
        }

        public void AddWarning(string message, XmlNode node)
        {
            var lineInformation = GetLineInformation(node);
            // The name is added even when no position is known, while a null node leaves the
            // message unchanged.
            if (node != null)
            {
                message += " " + node.Name;
            }
            if (lineInformation != null)
            {
                message += " [Line:" + lineInformation.LineNumber + " Column:" + lineInformation.LinePosition + "]";
            }
            DeserializeWarnings.Add(new IndependentString(message));
        }
    }
}
