/*
 * Interior tunnel installation with one LOD4 geometry of any AbstractGeometry kind plus repeatable
 * boundary surfaces. Both AbstractTunnel and HollowSpace hold collections of it.
 */
namespace Gml {
  public sealed class IntTunnelInstallation : AbstractCityObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
    public IntTunnelInstallation(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) {
      DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry"));
      DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(
        OwnerDocument, GmlNameSpace, "boundedBy"));
    }
  }
}
