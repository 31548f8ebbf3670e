/*
 * Holds one GML child object for a property element, either written inline or referenced by an
 * xlink href id. Deserialize either records the href id or builds and fills the inline child. The
 * Element getter resolves a referenced id through the owner document the first time it is read.
 * Serialization, visualization, bounding-box, vertex-count and namespace walks all go through
 * Element, and most of them do nothing when it is still null.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Gml
{
    public abstract class AbstractSingleClassNodeProperty<T> : AbstractNodeProperty where T : AbstractGmlNodeObject
    {
        /// <summary>
        /// Holds the inline child or the object resolved from hRefId; it stays null until
        /// deserialization, the setter or a lookup fills it.
        /// </summary>
        private T element;
        protected abstract T CreateElement(XmlNode node);

        /// <summary>
        /// Set only from an href attribute and stored without its first character; while it is
        /// empty the property is treated as inline.
        /// </summary>
        private string hRefId = string.Empty;

        public AbstractSingleClassNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName,Gml.Visualization.VisualizationBehaviour visualizationBehaviour) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour) { }

        public override void DisposeGmlObject()
        {
            if (element != null)
            {
                element.DisposeGmlObject();
                element = null;
            }
            base.DisposeGmlObject();
        }

        public T Element
        {
            get
            {
                // A failed lookup leaves the field null, so the lookup is retried on every access
                // until the id resolves.
                if (element == null) 
                {
                    element = OwnerDocument.GetAbstractGMLInstanceById(hRefId) as T;
                }
                return element;
            }
            set
            {
                element = value;
            }
        }
        public override void Serialize(XmlNode parentNode)
        {
            if (Element != null)
            {
                XmlNode node = parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName);

                // A referenced object is written back as a reference, not copied inline; for
                // example, hRefId "roof1" is written as href="#roof1".
                if (!string.IsNullOrEmpty(hRefId))
                {
                    node.CreateAndAppendAttribute(xlinkSchemaUtility.NameSpace, "href", "#" + hRefId);
                }
                else
                {
                    Element.Serialize(node);
                }
            }
        }

        public sealed override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            if (Element != null)
            {
                Element.AddBinaryResource(visualizationDocument);
            }
            base.AddBinaryResource(visualizationDocument);
        }

        /// <summary>
        /// Hook for attributes other than href; it ignores them by default.
        /// </summary>
        protected virtual void OnDeserializeUnrecognizedAttribute(XmlAttribute attribute, GmlDeserializationInformation deserializationInformation) { }
        public override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (attribute.LocalName == "href")
                {
                    // Drops the leading character, so "#wall7" is stored as "wall7".
                    hRefId = attribute.Value.Substring(1);
                }
                else
                {
                    OnDeserializeUnrecognizedAttribute(attribute, deserializationInformation);
                }
            }
            // An inline child is built only when no href was found.
            if (string.IsNullOrEmpty(hRefId))
            {
                try
                {
                    element = CreateElement(node);
                    element.Deserialize(node, deserializationInformation);
                    deserializationInformation.AddToAbstractGmlObjectXmlNodeMap(node, element);
                }
                catch(Exception e)
                {
                    Console.WriteLine(e.Message);
                    Console.WriteLine(deserializationInformation.MakeErrorString("UnknownType:", node)[CityGmlParser.Standards.OGC.FirstVersion.Localization.Language.English]);
                    deserializationInformation.AddUnknownNodeWarning(node);
                }
            }
        }
        public sealed override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod) 
        {
            if (Element != null)
            {
                VisualizationNode childNode;
                // The document-wide behaviour takes precedence; the property's own
                // VisualizationBehaviour is checked only in the final branch.
                if (OwnerDocument.VisualizationBehaviour == GmlDocumentVisualizationBehaviour.CreateVisualizationNodeForEverthing)
                {
                    childNode = node.AppendChild(GmlLocalName);
                }
                else if (OwnerDocument.VisualizationBehaviour == GmlDocumentVisualizationBehaviour.ForcePropertiesUseParentVisualizationNode)
                {
                    childNode = node;
                }
                else
                {
                    // Geometry and surface-patch children always merge into the parent node in
                    // this mode, so the tree gets no extra level for them.
                    if (VisualizationBehaviour == Gml.Visualization.VisualizationBehaviour.UseParentNode || this.Element is AbstractGeometry || this.Element is AbstractSurfacePatch) //if special cases, use parent even in normal mode
                    {
                        childNode = node;
                    }
                    else
                    {
                        childNode = node.AppendChild(GmlLocalName);
                    }
                }
                Element.AddToVisualizationTree(childNode, transformationMatrix, significantType, lod);
            }
        }
        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Nullable<Point3D> southWest, ref Nullable<Point3D> northEast)
        {
            if (Element != null)
            {
                Element.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
            }
            base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
        }
        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            if (Element != null)
            {
                Element.CalculateVertexCount(lod, ref vertexCount);
            }
            base.CalculateVertexCount(lod, ref vertexCount);
        }
        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            if (Element != null)
            {
                // Namespaces are collected only when there is an element, which matches Serialize
                // writing nothing when Element is null.
                base.WalkForCollectingXmlNameSpaces(target);
                Element.WalkForCollectingXmlNameSpaces(target);
            }
        }
    }
}
