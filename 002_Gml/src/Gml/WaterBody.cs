/*
 * Describes a water body under the waterbody namespace, registering each typed property through
 * DefineProperty. LOD1 offers a solid, a multi-surface and a multi-curve, while LODs 2 to 4 offer
 * only a solid, each tagged with the matching LodMask. Its boundary surfaces are typed
 * AbstractWaterBoundarySurface, so they take WaterSurface, WaterGroundSurface and
 * WaterClosureSurface objects rather than the AbstractBoundarySurface used by tunnels. Class holds
 * one string, and Function and Usage hold several.
 */
namespace Gml {
  public sealed class WaterBody : AbstractWaterObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod1Solid;
    public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1MultiCurve;
    /// <summary>
    /// Surface and curve geometry stops at LOD1. From LOD2 to LOD4 the shape is given either as a
    /// solid or through the LOD surfaces of the boundary surfaces.
    /// </summary>
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod2Solid;
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod3Solid;
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractWaterBoundarySurface> BoundedBys;
    public readonly SingleStringValueNodeProperty Class;
    public readonly MultipleStringValueNodeProperty Function;
    public readonly MultipleStringValueNodeProperty Usage;
    public WaterBody(IGmlDocument ownerDocument) : base(ownerDocument, WaterBodySchemaUtility.NameSpace) {
      DefineProperty(Lod1Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Solid"));
      DefineProperty(Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiSurface"));
      DefineProperty(Lod1MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiCurve"));
      DefineProperty(Lod2Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Solid"));
      DefineProperty(Lod3Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Solid"));
      DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid"));
      DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractWaterBoundarySurface>(
        OwnerDocument, GmlNameSpace, "boundedBy"));
      DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
      DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
      DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
    }
  }
}
