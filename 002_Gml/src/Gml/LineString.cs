/*
 * Line string whose points come from pointProperty elements or from pos, posList or legacy
 * coordinates, all feeding one PointListProperty.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class LineString:AbstractCurve
    {
        public readonly PointListProperty Points;


        public LineString(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
        {
            this.Points = new PointListProperty(OwnerDocument, GmlNameSpace, "pointProperty");
            this.DefineProperty(Points);
            // The extra names route each alternative encoding, bare or gml-prefixed, into the same
            // Points list.
            this.AddToNamePropertyMaps(Points, "pos", "gml:pos");
            this.AddToNamePropertyMaps(Points, "posList", "gml:posList");
            this.AddToNamePropertyMaps(Points, "coordinates", "gml:coordinates");//deprecated
        }
    }
}
