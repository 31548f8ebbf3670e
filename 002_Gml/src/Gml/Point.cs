/*
 * Single point whose position comes from a pos element or the legacy coordinates element, parsed
 * into a Point3D.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	public sealed class Point:AbstractPropertyDrivenGmlNodeObject
	{
        public readonly SingleValueNodeProperty<Point3D> Pos;
		public Point(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
			// Point3D.Zero is the default, so a missing position reads as the origin.
			this.DefineProperty(Pos = new SingleValueNodeProperty<Point3D>(this.OwnerDocument, Point3D.Zero, Point3DParser.Instance, GeometryBasic0d1dSchemaUtility.NameSpace, "pos"));
			this.AddToNamePropertyMaps(Pos, "coordinates", "gml:coordinates");//deprecated
		}
	}
}
