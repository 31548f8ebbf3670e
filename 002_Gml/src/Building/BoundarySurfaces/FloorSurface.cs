using CityGmlParser.Standards.OWCFirst.Gml.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class FloorSurface : AbstractBoundarySurface
    {
        public FloorSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
