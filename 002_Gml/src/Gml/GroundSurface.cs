
/*
 * Ground boundary surface; it only fixes its namespace to the building schema and inherits
 * everything else.
 */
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
