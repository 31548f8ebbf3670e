
/*
 * Floor boundary surface; it only fixes its namespace to the building schema and inherits
 * everything else.
 */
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
