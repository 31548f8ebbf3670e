/*
 * Base for GML objects that map to XML elements. It declares the Serialize and Deserialize pair.
 * It also keeps unrecognised attributes and child elements as fallback objects, so they can be
 * written again and still take part in the visualization, bounding box, vertex count, binary
 * resource and namespace walks. Each virtual walk here only recurses into the fallback children;
 * subclasses override these methods and call the base to include them.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractGmlNodeObject : AbstractGmlObject
    {
        /// <summary>
        /// Both fallback lists are filled only through FallBackDeserialization, and only when the
        /// owner document has fallback deserialization turned on.
        /// </summary>
        protected List<AbstractGmlNodeObject> FallBackChildren = new List<AbstractGmlNodeObject>();

        protected List<FallBackGmlAttributeObject> FallBackAttributes = new List<FallBackGmlAttributeObject>();

        public abstract void Serialize(XmlNode parentNode);

        public abstract void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation);

        public AbstractGmlNodeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName):base(ownerDocument,gmlNameSpace,gmlLocalName)
        {

        }

        public AbstractGmlNodeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace)
        {

        }

        protected void FallBackDeserialization(XmlAttribute attribute, GmlDeserializationInformation deserializationInformation)
        {
            if (this.OwnerDocument.FallBackDeserialization)
            {
                // The attribute's namespace is resolved from its prefix through the owner
                // document, whereas node fallbacks build theirs from the prefix and namespace URI
                // directly.
                var fallBack = new FallBackGmlAttributeObject(this.OwnerDocument, OwnerDocument.NeedNameSpace(attribute.Prefix), attribute.LocalName);
                FallBackAttributes.Add(fallBack);
                fallBack.DeSerialize(attribute);
            }
        }

        protected void FallBackDeserialization(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            if (this.OwnerDocument.FallBackDeserialization)
            {
                AbstractGmlNodeObject fallBack = null;
                // Any exception from the factory is swallowed and treated as no match. An element
                // the factory cannot build therefore becomes a generic FallBackGmlNodeObject
                // instead of failing the whole read.
                try
                {
                    fallBack = Factory.Instance.CreateInstance<AbstractGmlNodeObject>(node, this.OwnerDocument);
                }
                catch
                {
                    fallBack = null;
                }

                if (fallBack == null)
                {
                    fallBack = new FallBackGmlNodeObject(this.OwnerDocument, new XmlNameSpace(node.Prefix, node.NamespaceURI), node.LocalName);
                }
                FallBackChildren.Add(fallBack);
                // The child is added to the list before it is deserialized, so it stays in the
                // list even if its own Deserialize throws partway.
                fallBack.Deserialize(node, deserializationInformation);
            }
        }


        public override void DisposeGmlObject()
        {
            // Fallback children are disposed and the list is cleared before the base marks this
            // object disposed.
            foreach (var child in FallBackChildren)
            {
                child.DisposeGmlObject();
            }
            this.FallBackChildren.Clear();
            base.DisposeGmlObject();
        }


        public virtual void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            foreach(var child in this.FallBackChildren)
            {
                child.AddBinaryResource(visualizationDocument);
            }
        }

        


        public virtual void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix,Type significantType, LodMask lod)
        {
            foreach (var child in this.FallBackChildren)
            {
                child.AddToVisualizationTree(node,transformationMatrix, significantType, lod);
            }
        }


        public virtual void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            foreach (var child in this.FallBackChildren)
            {
                child.CalculateVertexCount(lod, ref vertexCount); 
            }
        }


        public virtual void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
            foreach (var child in this.FallBackChildren)
            {
                child.CalculateBoundingBox(transformationMatrix, lod, ref southWest,ref northEast);
            }
        }

        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            // Collects this element's namespace, then the namespaces of every fallback child and
            // attribute, so the set also covers content that was kept unparsed.
            base.WalkForCollectingXmlNameSpaces(target);
            foreach(var child in this.FallBackChildren)
            {
                child.WalkForCollectingXmlNameSpaces(target);
            }
            foreach(var attribute in this.FallBackAttributes)
            {
                attribute.WalkForCollectingXmlNameSpaces(target);
            }
        }
    }
}
