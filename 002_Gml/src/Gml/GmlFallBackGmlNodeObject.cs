/*
 * Holds an XML element that no property or factory type matched, as an AbstractGML under that
 * element's own namespace and name. Forcing AddNode after the base hook gives it its own
 * visualization node, so its id, names and class rows are shown there.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using System;

namespace Gml
{
    public sealed class FallBackGmlNodeObject:AbstractGML
    {
        protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref Visualization.VisualizationBehaviour visualizationBehaviour, ref Type significantType, LodMask lod)
        {
            base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix,ref visualizationBehaviour,ref significantType, lod);
            visualizationBehaviour = Visualization.VisualizationBehaviour.AddNode;
        }

        public FallBackGmlNodeObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName):base(ownerDocument,gmlNameSpace,gmlLocalName)
        {
        }
    }
}
