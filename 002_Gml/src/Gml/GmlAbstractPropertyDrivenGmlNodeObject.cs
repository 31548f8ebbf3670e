/*
 * Describes a GML element as a set of declared properties, each tied to an element or attribute
 * name, and drives reading, writing, disposal and visualization from that set. Subclass
 * constructors call DefineProperty for each member. Deserialize routes every attribute and child
 * node to the matching property and sends anything unmatched to the base fallback handling with a
 * warning. Serialize writes one element and lets each property write itself into it. The other
 * passes visit the node properties and then the base fallback children.
 */
using Gml.Visualization;
using System;
using System.Collections.Generic;
using System.Xml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;

namespace Gml
{
    public abstract class AbstractPropertyDrivenGmlNodeObject : AbstractGmlNodeObject
    {
        /// <summary>
        /// Node properties are held in a set for iteration and in two lookup maps, one by qualified
        /// name and one by local name.
        /// </summary>
        private readonly HashSet<AbstractNodeProperty> nodeProperties = new HashSet<AbstractNodeProperty>();

        private readonly Dictionary<string, AbstractNodeProperty> localNameNodePropertyMap = new Dictionary<string, AbstractNodeProperty>();


        private readonly Dictionary<string, AbstractNodeProperty> nameNodePropertyMap = new Dictionary<string, AbstractNodeProperty>();



        /// <summary>
        /// Attribute properties have only a local-name map, so attributes are matched regardless of
        /// prefix or namespace.
        /// </summary>
        private readonly HashSet<AbstractAttributeProperty> attributeProperties = new HashSet<AbstractAttributeProperty>();

        private readonly Dictionary<string, AbstractAttributeProperty> localNameAttributePropertyMap = new Dictionary<string, AbstractAttributeProperty>();




        public AbstractPropertyDrivenGmlNodeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace):base(ownerDocument,gmlNameSpace)
        {

        }


        public AbstractPropertyDrivenGmlNodeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName)
        {

        }

        /// <summary>
        /// Every property is disposed before the collections are cleared; only then does the base
        /// dispose fallback children and set the disposed flag.
        /// </summary>
        public override void DisposeGmlObject()
        {
            foreach (var property in this.nodeProperties)
            {
                property.DisposeGmlObject();
            }
            this.nodeProperties.Clear();
            this.localNameNodePropertyMap.Clear();
            this.nameNodePropertyMap.Clear();

            foreach (var property in this.attributeProperties)
            {
                property.DisposeGmlObject();
            }
            this.attributeProperties.Clear();
            this.localNameAttributePropertyMap.Clear();


            base.DisposeGmlObject();
        }

        protected void DefineProperty(AbstractNodeProperty property)
        {
            // A repeated name overwrites the map entries, but the set keeps both properties. The
            // earlier property is still serialized and visited, yet it no longer receives
            // deserialized data.
            this.localNameNodePropertyMap[property.GmlLocalName] = property;
            this.nameNodePropertyMap[property.GmlName] = property;
            this.nodeProperties.Add(property);
        }

        /// <summary>
        /// Adds extra lookup names for an already defined property. It does not touch the set, so
        /// the property is not serialized or visited twice.
        /// </summary>
        protected void AddToNamePropertyMaps(AbstractNodeProperty property, string xmlLocalName,string xmlName)
        {
            localNameNodePropertyMap[xmlLocalName] = property;
            nameNodePropertyMap[xmlName] = property;
        }

        protected void DefineProperty(AbstractAttributeProperty property)
        {
            this.localNameAttributePropertyMap[property.GmlLocalName] = property;
            this.attributeProperties.Add(property);
        }


        public sealed override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    AbstractAttributeProperty property;
                    if (localNameAttributePropertyMap.TryGetValue(attribute.LocalName, out property))
                    {
                        property.DeSerialize(attribute);
                    }
                    else
                    {
                        // Namespace declarations and schemaLocation are skipped silently. For
                        // example, xmlns:gml (prefix xmlns) and a plain xmlns attribute are both
                        // skipped, while an unknown attribute is reported and, if the document
                        // allows it, kept as a fallback attribute.
                        if (attribute.Prefix!="xmlns" && attribute.LocalName!="xmlns" && attribute.LocalName!="schemaLocation")
                        {
                            deserializationInformation.AddUnknownAttributeWarning(attribute);
                            FallBackDeserialization(attribute, deserializationInformation);
                        }
                    }

                    
                }
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                
                AbstractNodeProperty property;
                // The qualified name is tried first and the local name second. A property
                // registered under gml:name therefore still matches a child written with another
                // prefix, as long as its local name is name.
                if(nameNodePropertyMap.TryGetValue(child.Name, out property) || localNameNodePropertyMap.TryGetValue(child.LocalName, out property))
                {
                    property.Deserialize(child, deserializationInformation);
                }
                else
                {
                    // Any child no property claims, including non-element nodes, goes to fallback
                    // handling and is also reported as unknown.
                    FallBackDeserialization(child, deserializationInformation);
                    deserializationInformation.AddUnknownNodeWarning(child);
                }
            }
        }

        protected virtual void OnSerializeBegin(XmlElement trueTypeElement)
        {

        }

        /// <summary>
        /// The element is created and handed to OnSerializeBegin before any property is written, so
        /// a subclass can add to it first. Attributes are then written before child elements.
        /// </summary>
        public sealed override void Serialize(XmlNode parentNode)
        {
            var gmlElement = parentNode.CreateAndAppendElement(this.GmlNameSpace, this.GmlLocalName);
            OnSerializeBegin(gmlElement);
            
            foreach(var attribute in this.attributeProperties)
            {
                attribute.Serialize(gmlElement);
            }
            foreach (var child in this.nodeProperties)
            {
                child.Serialize(gmlElement);
            }
        }

        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
            foreach (var nodeProperty in this.nodeProperties)
            {
                // Properties marked Ignore are left out of the bounding box, vertex count and
                // visualization passes.
                if (nodeProperty.VisualizationBehaviour != VisualizationBehaviour.Ignore)
                {
                    nodeProperty.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
                }
            }
            base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
        }

        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            foreach (var nodeProperty in this.nodeProperties)
            {
                if (nodeProperty.VisualizationBehaviour != VisualizationBehaviour.Ignore)
                {
                    nodeProperty.CalculateVertexCount(lod, ref vertexCount);
                }
            }
            base.CalculateVertexCount(lod, ref vertexCount);
        }


        public override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            foreach (var nodeProperty in this.nodeProperties)
            {
                // Unlike the other passes, binary resources are gathered from every node property,
                // including those marked Ignore.
                nodeProperty.AddBinaryResource(visualizationDocument);
            }

            base.AddBinaryResource(visualizationDocument);
        }


        protected virtual void OnAddToVisualizationTree(VisualizationNode node, VisualizationNode trueTypeNode, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {

        }

        /// <summary>
        /// Lets a subclass change the matrix, the behaviour and the displayed type before the
        /// object is added; FallBackGmlNodeObject, for example, sets AddNode here.
        /// </summary>
        protected virtual void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix,ref Gml.Visualization.VisualizationBehaviour visualizationBehaviour,ref Type significantType, LodMask lod)
        {

        }


        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            // With the default UseParentNode, properties go straight into the parent node unless
            // the document asks for a node per object or a subclass sets AddNode.
            VisualizationBehaviour visualizationBehaviour = VisualizationBehaviour.UseParentNode;
            UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
            if (visualizationBehaviour!=VisualizationBehaviour.Ignore)
            {
                VisualizationNode trueTypeNode;
                if (this.OwnerDocument.VisualizationBehaviour == GmlDocumentVisualizationBehaviour.CreateVisualizationNodeForEverthing
                    || visualizationBehaviour==VisualizationBehaviour.AddNode)
                {
                    trueTypeNode = node.AppendChild(GmlLocalName);
                }
                else
                {
                    trueTypeNode = node;
                }
                OnAddToVisualizationTree(node, trueTypeNode, transformationMatrix, significantType, lod);

                foreach (var nodeProperty in this.nodeProperties)
                {
                    if (nodeProperty.VisualizationBehaviour != VisualizationBehaviour.Ignore)
                    {
                        nodeProperty.AddToVisualizationTree(trueTypeNode, transformationMatrix, significantType, lod);
                    }
                }

            }

            // This call runs even when the behaviour is Ignore and always passes the parent node,
            // so fallback children appear under the parent, not under trueTypeNode.
            base.AddToVisualizationTree(node, transformationMatrix, significantType, lod);
        }

        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            base.WalkForCollectingXmlNameSpaces(target);

            

            foreach(var property in this.nodeProperties)
            {
                property.WalkForCollectingXmlNameSpaces(target);
            }

            foreach(var property in this.attributeProperties)
            {
                property.WalkForCollectingXmlNameSpaces(target);
            }

        }
    }
}
