/*
 * Outer tunnel installation, the item type of AbstractTunnel.OuterTunnelInstallations. It has one
 * geometry slot of any AbstractGeometry kind for each of levels 2 to 4, with no LOD1 slot. It also
 * holds repeatable boundary surfaces and three string attributes, all registered through
 * DefineProperty under the tunnel namespace.
 */
namespace Gml {
  public sealed class TunnelInstallation : AbstractCityObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
    public readonly MultipleStringValueNodeProperty Function;
    public readonly SingleStringValueNodeProperty Class;
    public readonly MultipleStringValueNodeProperty Usage;
    public TunnelInstallation(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) {
      DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry"));
      DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry"));
      DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry"));
      DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(
        OwnerDocument, GmlNameSpace, "boundedBy"));
      // Function and Usage are multiple-valued strings while Class holds one value, the same split
      // WaterBody uses for its three attributes.
      DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
      DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
      DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
    }
  }
}
