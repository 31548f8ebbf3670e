/*
 * Base for water boundary surfaces that adds one AbstractSurface property for each of levels of
 * detail 2, 3 and 4, each tagged with the matching LodMask. WaterSurface, WaterGroundSurface and
 * WaterClosureSurface pass the waterbody namespace up through it, and WaterBody.BoundedBys holds
 * objects of this type.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml {
  public abstract class AbstractWaterBoundarySurface : AbstractCityObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractSurface> Lod2Surface;
    public readonly LodSingleInnerClassNodeProperty<AbstractSurface> Lod3Surface;
    public readonly LodSingleInnerClassNodeProperty<AbstractSurface> Lod4Surface;
    public AbstractWaterBoundarySurface(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) {
      DefineProperty(Lod2Surface = new LodSingleInnerClassNodeProperty<AbstractSurface>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Surface"));
      DefineProperty(Lod3Surface = new LodSingleInnerClassNodeProperty<AbstractSurface>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Surface"));
      DefineProperty(Lod4Surface = new LodSingleInnerClassNodeProperty<AbstractSurface>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Surface"));
    }
  }
}
