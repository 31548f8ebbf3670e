/*
 * Bounding envelope read from lowerCorner and upperCorner elements plus srsName and srsDimension
 * attributes; AbstractFeature uses it for boundedBy.
 */
using System;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public class Envelope : AbstractPropertyDrivenGmlNodeObject
    {
        /// <summary>
        /// Attributes are looked up in the empty namespace, so unprefixed srsName and srsDimension
        /// attributes match.
        /// </summary>
        public readonly ValueAttributeProperty<String> SrsName;
        /// <summary>
        /// Stays null when srsDimension is absent, so a missing dimension can be told apart from
        /// zero.
        /// </summary>
        public readonly NullableValueAttributeProperty<uint> SrsDimension;
        
        public readonly SingleValueNodeProperty<Point3D> LowerCorner;
        public readonly SingleValueNodeProperty<Point3D> UpperCorner;
        
        public Envelope(IGmlDocument ownerDocument)
            : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
        {
            SingleValueNodeProperty<Point3D> property;
            // Both corners default to Point3D.Zero when absent and are parsed by Point3DParser.
            this.DefineProperty(property = LowerCorner = new SingleValueNodeProperty<Point3D>(this.OwnerDocument, Point3D.Zero, Point3DParser.Instance, GmlNameSpace, "lowerCorner"));
            this.DefineProperty(property = UpperCorner = new SingleValueNodeProperty<Point3D>(this.OwnerDocument, Point3D.Zero, Point3DParser.Instance, GmlNameSpace, "upperCorner"));
            this.DefineProperty(SrsName = new ValueAttributeProperty<String>(OwnerDocument, default(String), StringParser.Instance, XmlNameSpace.Empty, "srsName"));
            this.DefineProperty(SrsDimension = new NullableValueAttributeProperty<uint>(OwnerDocument, default(uint?), UInt32Parser.Instance, XmlNameSpace.Empty, "srsDimension"));
        }
    }
}
