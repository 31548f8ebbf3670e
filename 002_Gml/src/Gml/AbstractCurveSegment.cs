/*
 * Empty base for curve segments, which Curve keeps in a plain list rather than as parsed
 * properties.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
	public abstract class AbstractCurveSegment
	{
		protected AbstractCurveSegment()
		{ 
		}
	}
}
