/*
 * Envelope subtype that adds no properties, so it parses exactly like Envelope.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public sealed class EnvelopeWithTimePeriod:Envelope
    {
        public EnvelopeWithTimePeriod(IGmlDocument ownerDocument)
            : base(ownerDocument)
        {

        }
    }
}
