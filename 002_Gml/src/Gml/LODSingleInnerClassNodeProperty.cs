/*
 * Narrows a single nested-object property to one level of detail. Each geometry pass first checks
 * the requested LodMask against the mask fixed at construction. If they do not match, it returns
 * without touching the node, the bounds or the count; otherwise it defers to
 * SingleInnerClassNodeProperty.
 */
using System;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class LodSingleInnerClassNodeProperty<T> : SingleInnerClassNodeProperty<T> where T : AbstractGmlNodeObject
    {
        /// <summary>
        /// Set only in the constructor and compared bitwise against each requested mask.
        /// </summary>
        private LodMask Lod;

        public LodSingleInnerClassNodeProperty(IGmlDocument ownerDocument, LodMask lod, XmlNameSpace gmlNameSpace, string gmlLocalName, Gml.Visualization.VisualizationBehaviour visualizationBehaviour = Gml.Visualization.VisualizationBehaviour.AddNode) : base(ownerDocument, gmlNameSpace, gmlLocalName, visualizationBehaviour)
        {
            Lod = lod;
        }

        /// <summary>
        /// Serialization is not overridden, so the element is read and written whatever the mask.
        /// </summary>
        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            // The check passes only if every bit of Lod is also set in lod. With Lod = Lod2, a
            // request containing Lod2 plus other bits passes, and a request without Lod2 returns
            // early.
            if ((Lod & lod) != Lod)
            {
                return;
            }

            base.AddToVisualizationTree(node, transformationMatrix, significantType, lod);
        }

        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
            if ((Lod & lod) != Lod)
            {
                return;
            }

            base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
        }

        public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
        {
            if ((Lod & lod) != Lod)
                return;

            base.CalculateVertexCount(lod, ref vertexCount);
        }
    }
}
