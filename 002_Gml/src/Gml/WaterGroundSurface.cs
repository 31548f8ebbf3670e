/*
 * Ground kind of water boundary surface, adding nothing beyond its class and namespace.
 */
namespace Gml {
  public sealed class WaterGroundSurface : AbstractWaterBoundarySurface {
    public WaterGroundSurface(IGmlDocument ownerDocument) : base(ownerDocument, WaterBodySchemaUtility.NameSpace) { }
  }
}
