/*
 * Closure kind of water boundary surface, adding nothing beyond its class and namespace.
 */
namespace Gml {
  public sealed class WaterClosureSurface : AbstractWaterBoundarySurface {
    public WaterClosureSurface(IGmlDocument ownerDocument) : base(ownerDocument, WaterBodySchemaUtility.NameSpace) { }
  }
}
