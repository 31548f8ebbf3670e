/*
 * Holds one child object of type T built through the shared Factory, or a reference to one by id.
 * Deserialize reads the property node's attributes first. Only if no href was found does it build
 * the element from the first child node. DeserializeAttribute and DeserializeElement are public so
 * that a list container can use them separately, one child at a time. The Element getter resolves
 * hRefId through the owner document when no object is held. Serialize writes either an xlink href
 * or the inline element. The visualization and measurement calls pass through to Element when it
 * exists.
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
    public abstract class AbstractSingleInnerClassNodeProperty<T> : AbstractNodeProperty where T : AbstractGmlNodeObject
    {
        private T element;
        /// <summary>
        /// A non-empty value marks the element as by-reference. Serialize then writes an href and
        /// the namespace walk skips the element.
        /// </summary>
        public string hRefId = string.Empty;
        public AbstractSingleInnerClassNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour) { }
        public override void DisposeGmlObject()
        {
            if (element != null)
            {
                element.DisposeGmlObject();
                element = null;
            }
            base.DisposeGmlObject();
        }

        /// <summary>
        /// Stores the object's id and the object itself, so Element needs no lookup. The property
        /// will then serialize as a reference rather than inline.
        /// </summary>
        public void SethRefObject<K>(K e) where K : AbstractGML, T { hRefId = e.Id.Value; element = e; }

        public T Element
        {
            get
            {
                // If the lookup fails, element stays null and the next read tries again.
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

        public bool IsElementByReference { get { return string.IsNullOrEmpty(hRefId) == false; } }

        public override void Serialize(XmlNode parentNode)
        {
            if (Element != null)
            {
                XmlNode node = parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName);
                // For example, hRefId "B1" writes an xlink href attribute with value "#B1" instead
                // of nesting the element's content.
                if (!string.IsNullOrEmpty(hRefId))
                {
                    node.CreateAndAppendAttribute(xlinkSchemaUtility.NameSpace,"href","#"+hRefId);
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
        }

        protected virtual void OnDeserializeUnrecognizedAttribute(XmlAttribute attribute, GmlDeserializationInformation deserializationInformation) { }

        /// <summary>
        /// Returns true only when the Factory produced an object of type T and it deserialized
        /// without throwing. On true, node and object are registered in the deserialization map.
        /// </summary>
        public bool DeserializeElement(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            try
            {
                element = Factory.Instance.CreateInstance<T>(node, OwnerDocument);
                // A null result means the Factory gave no instance of type T for this node. No
                // warning is recorded in that case.
                if (element == null)
                {
                    return false;
                }
                // If this throws, element keeps the half-built object and the catch below still
                // returns false.
                element.Deserialize(node, deserializationInformation);
                deserializationInformation.AddToAbstractGmlObjectXmlNodeMap(node, element);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(node.LocalName + "." + deserializationInformation.MakeErrorString("UnknownType:", node)[CityGmlParser.Standards.OGC.FirstVersion.Localization.Language.English]);
                deserializationInformation.AddUnknownNodeWarning(node);
                return false;
            }
        }

        /// <summary>
        /// Reads the attributes of the property element itself, not of its child. An href of "#B1"
        /// stores "B1". Other attributes go to OnDeserializeUnrecognizedAttribute.
        /// </summary>
        public void DeserializeAttribute(XmlNode elementParentNode, GmlDeserializationInformation deserializationInformation)
        {
            foreach (XmlAttribute attribute in elementParentNode.Attributes)
            {
                if (attribute.LocalName == "href")
                {
                    hRefId = attribute.Value.Substring(1);
                }
                else
                {
                    OnDeserializeUnrecognizedAttribute(attribute, deserializationInformation);
                }
            }
        }

        public override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            DeserializeAttribute(node, deserializationInformation);
            // The href check comes first, so a referencing property never parses inline content.
            if (string.IsNullOrEmpty(hRefId))
            {
                // Only the first child node is used. Later children are ignored, and an empty
                // element leaves Element unset.
                if (node.FirstChild != null)
                    DeserializeElement(node.FirstChild, deserializationInformation);
            }
        }
        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            if (Element != null)
            {
                VisualizationNode childNode;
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
                    // Geometry and surface patches, and properties marked UseParentNode, attach to
                    // the parent node. Other elements get a child node named after the property.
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
            // Only the element's bounds are merged. There is no base call after it.
            if (Element != null)
            {
                Element.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
            }
        }
        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            if (Element != null)
            {
                Element.CalculateVertexCount(lod, ref vertexCount);
            }
        }
        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            if (Element != null)
            {
                base.WalkForCollectingXmlNameSpaces(target);
                // A referenced element is not walked here, so its namespaces are collected only
                // through the object that holds it inline.
                if(IsElementByReference == false)
                {
                    Element.WalkForCollectingXmlNameSpaces(target);
                }
            }
        }
    }
}
