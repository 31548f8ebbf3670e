/*
 * Models a tunnel-like city object as a set of named, typed child properties that the AbstractSite
 * base receives through DefineProperty. Each level of detail from 1 to 4 gets solid, multi-surface
 * and terrain-intersection geometry, and levels 2 to 4 also get a multi-curve, each tagged with
 * its LodMask. Repeatable properties hold outer and interior installations, boundary surfaces,
 * hollow spaces and tunnel parts. Tunnel and TunnelPart add nothing of their own and only pass the
 * tunnel namespace up. Because TunnelPart is itself an AbstractTunnel, a part can in turn hold
 * further parts.
 */
namespace Gml {
  public abstract class AbstractTunnel : AbstractSite {
    /// <summary>
    /// Every field is readonly and set only in the constructor, so each property object stays the
    /// same instance that was handed to DefineProperty for the life of the tunnel.
    /// </summary>
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod1Solid;
    public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod2Solid;
    public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2MultiCurve;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;
    /// <summary>
    /// These collection properties take no LodMask argument in their constructors, unlike every
    /// geometry property in this class.
    /// </summary>
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<TunnelInstallation> OuterTunnelInstallations;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntTunnelInstallation> InteriorTunnelInstallations;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod3Solid;
    public readonly SingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3MultiCurve;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;
    public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
    public readonly SingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4MultiCurve;
    public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<HollowSpace> InteriorHollowSpaces;
    /// <summary>
    /// Typed TunnelPart, which derives from AbstractTunnel, so each part carries this same full
    /// property set, including its own ConsistsOfTunnelParts.
    /// </summary>
    public readonly MultipleSingleInnerClassNodePropertyNodeProperty<TunnelPart> ConsistsOfTunnelParts;
    /// <summary>
    /// The base constructor runs before this body, so the inherited OwnerDocument and GmlNameSpace
    /// read below are taken only after the base has run. Each statement builds a property, stores
    /// it in its readonly field and passes it to DefineProperty, all in one expression.
    /// </summary>
    public AbstractTunnel(IGmlDocument ownerDocument, CityGmlParser.Standards.W3C.Xml.Core.XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) {
      // Levels 1 to 4 follow one pattern: the LodMask value matches the digit in the element name,
      // so lod3Solid gets LodMask.Lod3. LOD1 has no multi-curve entry.
      DefineProperty(Lod1Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Solid"));
      DefineProperty(Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiSurface"));
      DefineProperty(Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1TerrainIntersection"));
      DefineProperty(Lod2Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Solid"));
      DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface"));
      DefineProperty(Lod2MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiCurve"));
      DefineProperty(Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2TerrainIntersection"));
      DefineProperty(Lod3Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Solid"));
      DefineProperty(Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface"));
      DefineProperty(Lod3MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiCurve"));
      DefineProperty(Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3TerrainIntersection"));
      DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid"));
      DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface"));
      DefineProperty(Lod4MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiCurve"));
      DefineProperty(Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4TerrainIntersection"));
      // DefineProperty sees the properties in this call order, which is not the field declaration
      // order: all LOD geometry comes first, then the five collections.
      DefineProperty(OuterTunnelInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<TunnelInstallation>(
        OwnerDocument, GmlNameSpace, "outerTunnelInstallation"));
      DefineProperty(InteriorTunnelInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntTunnelInstallation>(
        OwnerDocument, GmlNameSpace, "interiorTunnelInstallation"));
      DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(
        OwnerDocument, GmlNameSpace, "boundedBy"));
      DefineProperty(InteriorHollowSpaces = new MultipleSingleInnerClassNodePropertyNodeProperty<HollowSpace>(
        OwnerDocument, GmlNameSpace, "interiorHollowSpace"));
      DefineProperty(ConsistsOfTunnelParts = new MultipleSingleInnerClassNodePropertyNodeProperty<TunnelPart>(
        OwnerDocument, GmlNameSpace, "consistsOfTunnelPart"));
    }
  }
}
