/*
 * Holds a repeated GML property as a list of single-element property objects. Each entry comes
 * from the abstract CreateProperty and is owned by the list. Deserialize turns a container node
 * into entries: one entry per child node, or one reference-only entry when there are no children.
 * Serialize writes the entries either as separate sibling elements or, when SerializeUnderOneRoot
 * is set, as bare elements under one shared wrapper. Visualization, bounding box, vertex count,
 * binary resources and namespace collection are all forwarded to every entry in list order.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Gml
{
    public abstract class AbstractMultipleSingleInnerClassNodePropertyNodeProperty<P, T> : AbstractNodeProperty where P : AbstractSingleInnerClassNodeProperty<T> where T : AbstractGmlNodeObject
    {
        /// <summary>
        /// When true, Serialize writes one wrapper element holding every element inline, and
        /// per-entry wrappers and href references are not written. When false, each entry writes
        /// its own wrapper.
        /// </summary>
        public bool SerializeUnderOneRoot = false;
        public List<P> Elements = new List<P>();
        /// <summary>
        /// Factory for new, empty entries. AppendProperty and both Deserialize paths rely on it
        /// returning a fresh object each time.
        /// </summary>
        public abstract P CreateProperty();
        public AbstractMultipleSingleInnerClassNodePropertyNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour) { }
        /// <summary>
        /// Entries are disposed before the list is cleared, so no disposed object stays reachable
        /// through Elements.
        /// </summary>
        public override void DisposeGmlObject()
        {
            foreach (var element in Elements)
            {
                element.DisposeGmlObject();
            }
            Elements.Clear();
            base.DisposeGmlObject();
        }
        public P AppendProperty()
        {
            P property = CreateProperty();
            Elements.Add(property);
            return property;
        }
        /// <summary>
        /// Removes the entry before disposing it. A property not in the list is still disposed.
        /// </summary>
        public void DisposeProperty(P property)
        {
            Elements.Remove(property);
            property.DisposeGmlObject();
        }
        public override void Serialize(XmlNode parentNode)
        {
            if (SerializeUnderOneRoot)
            {
                // Only entries whose Element resolves to non-null are written. Reading Element can
                // trigger a lookup by hRefId in the owner document.
                XmlNode node = parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName);
                foreach (var prop in Elements)
                {
                    if (prop.Element != null)
                    {
                        prop.Element.Serialize(node);
                    }
                }
                return;
            }

            // Each entry writes its own element under parentNode, including an href attribute when
            // it holds a reference.
            foreach (var element in Elements)
            {
                element.Serialize(parentNode);
            }
            return;
        }
        public override void Deserialize(XmlNode node,GmlDeserializationInformation deserializationInformation)
        {
            // An element with no children can only carry attributes, such as an href. One entry is
            // built from those attributes and added with no inline element.
            if (node.ChildNodes.Count == 0) 
            {
                P property = CreateProperty();

                property.DeserializeAttribute(node, deserializationInformation);

                Elements.Add(property);
                return;
            }
            // Every node in ChildNodes becomes one entry. The entry is added even when
            // DeserializeElement returns false.
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                P property = CreateProperty();

                // Attributes are read from the container node, not from propertyNode. For example,
                // an href on the container is copied into every entry built from its children.
                property.DeserializeAttribute(node, deserializationInformation);

                property.DeserializeElement(propertyNode, deserializationInformation);


                Elements.Add(property);
            }
        }
        /// <summary>
        /// Sealed so that derived types cannot skip forwarding binary resources to the entries.
        /// </summary>
        public sealed override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            foreach (var element in Elements)
            {
                element.AddBinaryResource(visualizationDocument);
            }
        }
        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            foreach (var elem in Elements)
            {
                elem.AddToVisualizationTree(node, transformationMatrix, significantType, lod);
            }
        }
        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Nullable<Point3D> southWest, ref Nullable<Point3D> northEast)
        {
            foreach (var elem in Elements)
            {
                elem.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
            }
        }
        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            foreach (var elem in Elements)
            {
                elem.CalculateVertexCount(lod, ref vertexCount);
            }
        }

        /// <summary>
        /// The base namespaces are added first, then those of each entry.
        /// </summary>
        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            base.WalkForCollectingXmlNameSpaces(target);
            foreach (var item in Elements)
            {
                item.WalkForCollectingXmlNameSpaces(target);
            }
        }
    }
}
