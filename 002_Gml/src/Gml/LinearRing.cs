/*
 * Concrete closed ring; all of its point parsing, cleanup and bounds come from AbstractRing.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public sealed class LinearRing:AbstractRing
    {
        public LinearRing(IGmlDocument ownerDocument) : base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
		{
		}
	}
}
