
/*
 * Outer floor boundary surface marked for the bridge and tunnel schemas only; its namespace is the
 * building schema's.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "TunnelSchema")]
    public sealed class OuterFloorSurface : AbstractBoundarySurface
    {
        public OuterFloorSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
