/*
 * Holds deserialization context: a map from deserialized objects back to their source XML nodes,
 * and warnings added to the inherited DeserializeWarnings collection. Error and warning text is
 * built by concatenating the message, the node's name and, when GetLineInformation returns a
 * value, a Turkish or English line/column suffix filled in from
 * LineNumberLinePositionStringTemplate. Stored warnings are wrapped in LocalizedWarning so they
 * also act as coded messages.
 */
namespace Gml {
    using CityGmlParser.Standards.W3C.Xml.Core;
    using CityGmlParser.Standards.OGC.FirstVersion.Localization;

    using System.Xml;
    using System.Collections.Generic;
    using System;


    public sealed class GmlDeserializationInformation : CityGmlParser.Standards.W3C.Xml.Core.XmlDeserializationInformation {
        /// <summary>
        /// Template LocalizedString using "[Line: 0 Column: 0]" pattern.
        /// </summary>
        public static readonly LocalizedString LineNumberLinePositionStringTemplate = new LocalizedString () {
            { Language.Turkish, "[Satır:$LineNumber$ Sütun:$LinePosition$]" },
            { Language.English, "[Line:$LineNumber$ Column:$LinePosition$]" }
        };

        /// <summary>
        /// Adapts any localized string into a coded message with the fixed code -1. Each language
        /// is read from the wrapped string, and Current asks it for Language.Current.
        /// </summary>
        private class LocalizedWarning : ILocalizedString, CityGmlParser.Standards.W3C.Xml.Core.Exceptions.ICodedMessage {
            public readonly ILocalizedString InternalLocalizedString;

            public LocalizedWarning (ILocalizedString internalLocalizedString) {
                InternalLocalizedString = internalLocalizedString;
            }

            public int Code { get => -1; }

            public string this [Language language] { get => InternalLocalizedString[language]; }
            public string Current { get => InternalLocalizedString[Language.Current]; }
        }

        /// <summary>
        /// Filled by AddToAbstractGmlObjectXmlNodeMap and read by GetXmlNode.
        /// </summary>
        private Dictionary<AbstractGmlNodeObject, XmlNode> abstractGmlObjectXmlNodeMap = new Dictionary<AbstractGmlNodeObject, XmlNode> ();

        public void AddToAbstractGmlObjectXmlNodeMap (XmlNode xmlNode, AbstractGmlNodeObject abstractGmlObject) {
            // Uses the indexer setter, so registering the same object again replaces its node
            // instead of throwing.
            abstractGmlObjectXmlNodeMap[abstractGmlObject] = xmlNode;
        }

        public XmlNode GetXmlNode (AbstractGmlNodeObject abstractGmlObject) {
            // TryGetValue leaves the out value at null when the object was never registered, so
            // the caller receives null rather than an exception.
            abstractGmlObjectXmlNodeMap.TryGetValue (abstractGmlObject, out XmlNode xmlNode);

            return xmlNode;
        }

        /// <summary>
        /// Unlike AddWarning, this returns the text instead of storing it, and it takes a plain
        /// string message. A null node yields just the message.
        /// </summary>
        public ILocalizedString MakeErrorString (string message, XmlNode node) {
            if (node != null) {
                var lineInformation = GetLineInformation (node);
                if (lineInformation != null) {
                    var lineLocationString = new TemplatedLocalizedString (LineNumberLinePositionStringTemplate) {
                        { "$LineNumber$", lineInformation.LineNumber.ToString () },
                        { "$LinePosition$", lineInformation.LinePosition.ToString () },
                    };

                    return new LocalizedStringConcatenation () {
                        new IndependentString (message),
                        new IndependentString (node.Name),
                        lineLocationString
                    };
                }
                else {
                    // No line information is available, so the result carries only the message and
                    // the node name.
                    return new LocalizedStringConcatenation () {
                        new IndependentString (message),
                        new IndependentString (node.Name)
                    };
                }
            }

            return new IndependentString (message);
        }

        /// <summary>
        /// Same three cases as MakeErrorString: a node with line information, a node without it,
        /// and a null node, which stores the bare message.
        /// </summary>
        public void AddWarning (ILocalizedString message, XmlNode node) {
            if (node != null) {
                var lineInformation = GetLineInformation (node);
                if (lineInformation != null) {
                    var lineLocationString = new TemplatedLocalizedString (LineNumberLinePositionStringTemplate) {
                        { "$LineNumber$", lineInformation.LineNumber.ToString () },
                        { "$LinePosition$", lineInformation.LinePosition.ToString () },
                    };

                    DeserializeWarnings.Add (new LocalizedWarning (new LocalizedStringConcatenation () {
                        message,
                        new IndependentString (node.Name),
                        lineLocationString
                    }));
                }
                else {
                    DeserializeWarnings.Add (new LocalizedWarning (new LocalizedStringConcatenation () {
                        message,
                        new IndependentString (node.Name)
                    }));
                }
            }
            else {
                DeserializeWarnings.Add (new LocalizedWarning (message));
            }
        }

        /// <summary>
        /// The localized "Unknown Node:" prefix is followed by the node's name and, when known, its
        /// position.
        /// </summary>
        public void AddUnknownNodeWarning (XmlNode node) {
            AddWarning (new LocalizedString () {
                { Language.Turkish, "Tanmlanamayan Düğüm:" },
                { Language.English, "Unknown Node:" }
            }, node);
        }

        /// <summary>
        /// XmlAttribute derives from XmlNode, so the attribute's name and position go through the
        /// same AddWarning path.
        /// </summary>
        public void AddUnknownAttributeWarning (XmlAttribute attribute) {
            AddWarning (new LocalizedString () {
                { Language.Turkish, "Tanmlanamayan Özellik:" },
                { Language.English, "Unknown Attribute:" }
            }, attribute);
        }
    }

}
