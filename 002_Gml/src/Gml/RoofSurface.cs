
/*
 * Roof boundary surface; it only fixes its namespace to the building schema and inherits
 * everything else.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class RoofSurface : AbstractBoundarySurface
    {
        public RoofSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
