/*
 * Base for surfaces: carries an untyped Exterior and a SurfaceModel that Polygon fills with
 * vertices and triangles for visualization.
 */
using System;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
namespace Gml
{
    public abstract class AbstractSurface : AbstractGeometricPrimitive
    {
        public Object Exterior { get; set; }
        public SurfaceModel Model = new SurfaceModel();
        public AbstractSurface(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
        }
    }
}
