/*
 * Furniture item inside a hollow space, with a single LOD4 geometry of any AbstractGeometry kind
 * under the tunnel namespace.
 */
namespace Gml {
  public sealed class TunnelFurniture : AbstractCityObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
    public TunnelFurniture(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) {
      DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry"));
    }
  }
}
