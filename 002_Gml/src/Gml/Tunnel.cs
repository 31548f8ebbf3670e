/*
 * Concrete top-level tunnel that adds nothing to AbstractTunnel except the tunnel namespace.
 */
namespace Gml {
  public sealed class Tunnel : AbstractTunnel {
    public Tunnel(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) { }
  }
}
