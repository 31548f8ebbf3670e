using CityGmlParser.Standards.OWCFirst.Gml.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class GroundSurface : AbstractBoundarySurface
    {
        public GroundSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
