/*
 * A single text element stored as a raw string: reading copies the node's inner text, and writing
 * appends one element under the parent. The property is built with Ignore, and every
 * visualization, resource and geometry hook is an empty sealed override, so it never adds
 * geometry.
 */
using System;
using System.Xml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class SingleStringValueNodeProperty : AbstractNodeProperty
    {
        public string Value = null;

        public SingleStringValueNodeProperty(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName) : base(ownerDocument, gmlNameSpace, gmlLocalName, Gml.Visualization.VisualizationBehaviour.Ignore)
        {
        }

        public override void DisposeGmlObject()
        {
            Value = null;
            base.DisposeGmlObject();
        }

        public sealed override void Serialize(XmlNode parentNode)
        {
            // Null and empty values are both skipped, so a value read from an empty element is not
            // written back.
            if (!string.IsNullOrEmpty(Value))
            {
                parentNode.CreateAndAppendElement(GmlNameSpace, GmlLocalName).InnerText = Value;
            }
        }

        public sealed override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            // A later call overwrites the earlier value, so only the last matching element is
            // kept.
            Value = node.InnerText;
        }

        public sealed override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
        }

        public sealed override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
        }

        public sealed override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
        }

        public sealed override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
        }
    }
}
