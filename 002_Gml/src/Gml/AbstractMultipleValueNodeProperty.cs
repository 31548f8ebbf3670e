/*
 * Stores a repeated simple-valued element as a list of typed values. Deserialize is called once
 * per occurrence of the element and appends the parsed value. Serialize writes one sibling element
 * per stored value. Subclasses supply the parsing and writing of a single value. Visualization,
 * binary resources, bounding box and vertex count are sealed no-ops, in line with the Ignore
 * behaviour passed to the base.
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
    public abstract class AbstractMultipleValueNodeProperty<T> : AbstractNodeProperty
    {
        /// <summary>
        /// Order is kept: values are written back in the order they were read or added.
        /// </summary>
        public List<T> Values = new List<T>();
        protected abstract T ParseFromNode(XmlNode node);
        protected abstract void WriteToNode(XmlNode node, T value);
        protected AbstractMultipleValueNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, String gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName, VisualizationBehaviour.Ignore) { }
        public override void DisposeGmlObject()
        {
            Values.Clear();
            base.DisposeGmlObject();
        }
        /// <summary>
        /// Three stored values produce three elements with the same name under parentNode. An empty
        /// list writes nothing.
        /// </summary>
        public sealed override void Serialize(XmlNode parentNode)
        {
            foreach (var value in Values)
            {
                WriteToNode(parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName), value);
            }
        }
        public sealed override void AddBinaryResource(VisualizationDocument visualizationDocument) { }
        /// <summary>
        /// Adds one value and clears nothing, so calling it again on an already filled property
        /// keeps the earlier values.
        /// </summary>
        public sealed override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation) 
        {
            Values.Add(ParseFromNode(node));
        }
        public sealed override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod) { }
        public sealed override void CalculateVertexCount(LodMask lod, ref int? vertexCount) { }
        public sealed override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Nullable<Point3D> southWest, ref Nullable<Point3D> northEast) { }
    }
}
