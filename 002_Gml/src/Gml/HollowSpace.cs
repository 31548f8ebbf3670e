/*
 * Describes a tunnel hollow space, the item type of AbstractTunnel.InteriorHollowSpaces, whose
 * geometry exists only at level of detail 4. Besides a LOD4 solid and multi-surface, it holds
 * repeatable boundary surfaces, TunnelFurniture items and IntTunnelInstallation items. Each
 * property is registered through DefineProperty, with the tunnel namespace passed to the base.
 */
namespace Gml {
  public sealed class HollowSpace : AbstractCityObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
    public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<TunnelFurniture> InteriorFurnitures;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntTunnelInstallation> HollowSpaceInstallations;
    public HollowSpace(IGmlDocument ownerDocument) : base(ownerDocument, TunnelSchemaUtility.NameSpace) {
      DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid"));
      DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface"));
      DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(
        OwnerDocument, GmlNameSpace, "boundedBy"));
      DefineProperty(InteriorFurnitures = new MultipleSingleInnerClassNodePropertyNodeProperty<TunnelFurniture>(
        OwnerDocument, GmlNameSpace, "interiorFurniture"));
      // IntTunnelInstallation is the same type AbstractTunnel uses for interiorTunnelInstallation,
      // so one class serves both element names.
      DefineProperty(HollowSpaceInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntTunnelInstallation>(
        OwnerDocument, GmlNameSpace, "hollowSpaceInstallation"));
    }
  }
}
