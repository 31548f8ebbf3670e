/*
 * Concrete tunnel part, the item type of ConsistsOfTunnelParts, identical to Tunnel apart from its
 * class.
 */
namespace Gml {
  public sealed class TunnelPart : AbstractTunnel {
    public TunnelPart(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) { }
  }
}
