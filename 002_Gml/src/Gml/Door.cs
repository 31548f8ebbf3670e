
/*
 * Door opening; it adds nothing to AbstractOpening except the building schema namespace.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class Door : AbstractOpening
    {
        public Door(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
