/*
 * Describes a single vegetation object as typed properties registered through DefineProperty under
 * the vegetation namespace. For each level of detail from 1 to 4, it offers both an explicit
 * geometry of any AbstractGeometry kind and an implicit representation, each tagged with the
 * matching LodMask. Descriptive attributes follow: class and species as single strings, function
 * as a repeatable string, and height, trunk diameter and crown diameter as nullable-value
 * properties of double read through DoubleParser.
 */
namespace Gml {
  public sealed class SolitaryVegetationObject : AbstractVegetationObject {
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod1Geometry;
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;
    public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
    /// <summary>
    /// Each level has an explicit slot and an implicit slot as separate properties, and nothing in
    /// this class links or checks the pair.
    /// </summary>
    public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod1ImplicitRepresentation;
    public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod2ImplicitRepresentation;
    public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod3ImplicitRepresentation;
    public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;
    public readonly SingleStringValueNodeProperty Class;
    /// <summary>
    /// Function is the only multiple-valued string here, so one object can list several function
    /// values while Class and Species hold one each.
    /// </summary>
    public readonly MultipleStringValueNodeProperty Function;
    public readonly SingleStringValueNodeProperty Species;
    public readonly SingleNullableValueNodeProperty<double> Height;
    public readonly SingleNullableValueNodeProperty<double> TrunkDiameter;
    public readonly SingleNullableValueNodeProperty<double> CrownDiameter;
    public SolitaryVegetationObject(IGmlDocument ownerDocument) : base(ownerDocument, VegetationSchemaUtility.NameSpace) {
      DefineProperty(Lod1Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Geometry"));
      DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry"));
      DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry"));
      DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry"));
      DefineProperty(Lod1ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(
        OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1ImplicitRepresentation"));
      DefineProperty(Lod2ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(
        OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2ImplicitRepresentation"));
      DefineProperty(Lod3ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(
        OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3ImplicitRepresentation"));
      DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(
        OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4ImplicitRepresentation"));
      DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
      DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
      DefineProperty(Species = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "species"));
      // The three measurements share the DoubleParser.Instance singleton for text-to-number
      // conversion, and each passes null as the second constructor argument.
      DefineProperty(Height = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "height"));
      DefineProperty(TrunkDiameter = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "trunkDiameter"));
      DefineProperty(CrownDiameter = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "crownDiameter"));
    }
  }
}
