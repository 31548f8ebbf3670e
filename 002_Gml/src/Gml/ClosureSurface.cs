
/*
 * Closure boundary surface; it only fixes its namespace to the building schema and inherits
 * everything else.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class ClosureSurface : AbstractBoundarySurface
    {
        public ClosureSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
