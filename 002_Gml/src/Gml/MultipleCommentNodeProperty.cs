/*
 * Keeps XML comment nodes so they survive a read and write. It registers under the local name
 * #comment with an empty namespace, appends the text of each comment it is given, and writes the
 * comments back in the same order. It takes no part in visualization, so every geometry and
 * resource hook is an empty override.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class MultipleCommentNodeProperty : AbstractNodeProperty
    {
        public List<string> Comments = new List<string>();
        public MultipleCommentNodeProperty(IGmlDocument ownerDocument) : base(ownerDocument, XmlNameSpace.Empty, "#comment", Gml.Visualization.VisualizationBehaviour.Ignore)
        {
        }

        public override void DisposeGmlObject()
        {
            Comments.Clear();
            base.DisposeGmlObject();
        }

        public override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
        }

        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
        }

        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
        }

        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
        }

        public override void Serialize(XmlNode parentNode)
        {
            foreach (var comment in Comments)
            {
                parentNode.CreateAndAppendComment(comment);
            }
        }

        public override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
            // Called once per comment node, and each call adds one entry, so repeated comments,
            // including identical ones, are all kept.
            Comments.Add(node.InnerText);
        }
    }
}
