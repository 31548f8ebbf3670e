
/*
 * Window opening; it adds nothing to AbstractOpening except the building schema namespace.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public sealed class Window : AbstractOpening
    {
        public Window(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
