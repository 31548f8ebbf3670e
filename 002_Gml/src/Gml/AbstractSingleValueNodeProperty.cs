/*
 * Stores one value of any type T carried by a single child element. Subclasses convert between
 * node text and T. Visualization and measurement members are sealed no-ops, so this property never
 * contributes geometry.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;
using System;
using System.Xml;

namespace Gml
{
    public abstract class AbstractSingleValueNodeProperty<T> : AbstractNodeProperty
    {
        /// <summary>
        /// Starts as the constructor's defaultValue. Deserialize replaces it.
        /// </summary>
        public T Value;
        protected abstract T ParseFromNode(XmlNode node);
        protected abstract void WriteToNode(XmlNode node, T value);

        protected AbstractSingleValueNodeProperty(IGmlDocument ownerDocument, T defaultValue, XmlNameSpace gmlNameSpace, String gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName, Gml.Visualization.VisualizationBehaviour.Ignore) 
        {
            Value = defaultValue;
        }

        public sealed override void Serialize(XmlNode parentNode)
        {
            // Only a null reference or nullable value suppresses output. For a non-nullable value
            // type the check is never true, so a value such as 0 is still written.
            if (Value == null) return;
            WriteToNode(parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName), Value);
        }
        /// <summary>
        /// A later occurrence overwrites an earlier one. Parse errors are passed on to the caller.
        /// </summary>
        public sealed override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation) { Value = ParseFromNode(node); }
        public sealed override void AddBinaryResource(VisualizationDocument visualizationDocument) { }
        public sealed override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod) { }
        public sealed override void CalculateVertexCount(LodMask lod, ref int? vertexCount) { }
        public sealed override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Nullable<Point3D> southWest, ref Nullable<Point3D> northEast) { }
    }
}
