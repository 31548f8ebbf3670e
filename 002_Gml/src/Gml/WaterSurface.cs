/*
 * Water-surface kind of boundary surface, adding nothing beyond its class and namespace.
 */
namespace Gml {
  public sealed class WaterSurface : AbstractWaterBoundarySurface {
    public WaterSurface(IGmlDocument ownerDocument) : base(ownerDocument, WaterBodySchemaUtility.NameSpace) { }
  }
}
