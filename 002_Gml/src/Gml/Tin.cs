/*
 * TIN variant of TriangulatedSurface that adds no properties of its own.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	public sealed class Tin : TriangulatedSurface
	{
		public Tin(IGmlDocument ownerDocument) : base(ownerDocument)
		{
		}
	}
}
