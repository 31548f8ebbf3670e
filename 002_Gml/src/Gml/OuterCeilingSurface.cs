
/*
 * Outer ceiling boundary surface marked for the bridge and tunnel schemas only; its namespace is
 * the building schema's.
 */
namespace Gml
{
    [CommonSchemaType("BridgeSchema", "TunnelSchema")]
    public sealed class OuterCeilingSurface : AbstractBoundarySurface
    {
        public OuterCeilingSurface(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
        }
    }
}
