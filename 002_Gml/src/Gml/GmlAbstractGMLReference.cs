/*
 * Represents a GML object that is referred to by id rather than held inline. The target is looked
 * up in the owner document when Element is read. The visualization, bounding box, vertex count and
 * binary resource passes are forwarded to that target before the base visits fallback children.
 * The Deserialize and Serialize bodies are empty.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using System;
using System.Xml;

namespace Gml
{
    public sealed class AbstractGMLReference<T> : AbstractGmlNodeObject where T : AbstractGML
    {
        public override void Deserialize(XmlNode node, GmlDeserializationInformation deserializationInformation)
        {
        }

        public override void Serialize(XmlNode parentNode)
        {
        }

        public AbstractGMLReference(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName, string hRefId) : base(ownerDocument, gmlNameSpace, gmlLocalName)
        {
            HRefId = hRefId;
        }

        /// <summary>
        /// Cached target; stays null until a lookup finds an object of type T.
        /// </summary>
        private T element = null;

        private string HRefId = String.Empty;

        public T Element
        {
            get
            {
                if (element == null)
                {
                    // The result is cast with as, so an id that names an object of another type
                    // yields null. A null result is not cached, so every later read repeats the
                    // lookup, and the reference can resolve once its target has been added to the
                    // document.
                    element = this.OwnerDocument.GetAbstractGMLInstanceById(HRefId) as T;
                }
                return element;
            }
            set
            {
                element = value;
                if (element != null)
                {
                    // Assigning an element copies that element's Id value into the stored id, and
                    // assigning null clears it, so the id and the cache stay in step.
                    HRefId = element.Id.Value;
                }
                else
                {
                    HRefId = String.Empty;
                }
            }
        }


        public override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            if (Element != null)
            {
                Element.AddBinaryResource(visualizationDocument);
            }
            base.AddBinaryResource(visualizationDocument);
        }

        public override void AddToVisualizationTree(VisualizationNode node,  Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            if (Element != null)
            {
                Element.AddToVisualizationTree(node, transformationMatrix, significantType, lod);
            }
            base.AddToVisualizationTree(node, transformationMatrix, significantType, lod);
        }



        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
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
    }
}
