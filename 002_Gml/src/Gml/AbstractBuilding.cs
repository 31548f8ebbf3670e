/*
 * Defines the properties shared by buildings and building parts: scalar attributes, geometry for
 * each level of detail, and repeatable child objects such as installations, rooms and addresses.
 * Each public readonly field holds one property object. The constructor creates that object and
 * passes it to DefineProperty in the same expression, so the field and its registration always
 * refer to the same instance. Every property is created with the building namespace and its
 * element name, whatever namespace the caller hands on to AbstractSite. Building and BuildingPart
 * add no members; they only choose that namespace for the base.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public abstract class AbstractBuilding : AbstractSite
    {
        /// <summary>
        /// Class and RoofType use the single-string property type. Functions and Usage use the
        /// multiple-string type for the repeatable function and usage elements.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;

        public readonly MultipleStringValueNodeProperty Functions;

        public readonly MultipleStringValueNodeProperty Usage;

        /// <summary>
        /// The two years and the two storey counts are parsed by Int32Parser.Instance into nullable
        /// int properties. Each is constructed with null as its second argument, as are the double
        /// and measured-height properties.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<int> YearOfConstruction;

        public readonly SingleNullableValueNodeProperty<int> YearOfDemolition;

        public readonly SingleStringValueNodeProperty RoofType;

        /// <summary>
        /// MeasuredHeight is the only value property here that is not of the nullable kind. Its
        /// text goes through MeasuredHeightParser.Instance to yield a MeasuredHeight value.
        /// </summary>
        public readonly SingleValueNodeProperty<MeasuredHeight> MeasuredHeight;

        public readonly SingleNullableValueNodeProperty<int> StoreysAboveGround;

        public readonly SingleNullableValueNodeProperty<int> StoreysBelowGround;

        /// <summary>
        /// Each storey height is one nullable double parsed by DoubleParser.Instance, not a list
        /// with one height per storey.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<double> StoreyHeightsAboveGround;

        public readonly SingleNullableValueNodeProperty<double> StoreyHeightsBelowGround;

        /// <summary>
        /// The footprint and the roof edge are both multi-surfaces tagged with LodMask.Lod0, and
        /// both are created with VisualizationBehaviour.Ignore.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod0FootPrint;

        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod0RoofEdge;

        /// <summary>
        /// Levels 1 to 4 each have a solid, a multi-surface and a terrain intersection, and levels
        /// 2 to 4 add a multi-curve. Each of these is tagged with the LodMask of its own level, so
        /// all four level-3 properties carry LodMask.Lod3.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod1Solid;

        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;

        /// <summary>
        /// The terrain intersection at every level is created with VisualizationBehaviour.Ignore,
        /// as are the LOD 0 geometry and the address. The other geometry properties use the
        /// constructor form without a behaviour argument.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;

        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod2Solid;

        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2MultiCurve;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;

        /// <summary>
        /// Outer and interior installations, boundary surfaces, rooms, building parts and addresses
        /// are repeatable child elements, each holding an object of the given type argument.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingInstallation> OuterBuildingInstallations;

        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntBuildingInstallation> InteriorBuildingInstallations;

        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;

        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod3Solid;

        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3MultiCurve;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;

        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;

        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4MultiCurve;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;

        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Room> InteriorRooms;

        /// <summary>
        /// BuildingPart derives from AbstractBuilding, so each part carries this same full property
        /// set and can hold parts of its own.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingPart> ConsistsOfBuildingParts;

        /// <summary>
        /// This field has the same name as the Address type. In the generic argument the name still
        /// resolves to the type, because type-name lookup considers only types, not fields.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Address> Address;

        /// <summary>
        /// gmlNameSpace is only forwarded to the base. Every DefineProperty call below uses
        /// BuildingSchemaUtility.NameSpace instead.
        /// </summary>
        public AbstractBuilding(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
            // Properties are registered in the order the fields are declared, with the
            // installations and boundary surfaces placed between the LOD 2 and LOD 3 geometry. The
            // value of each assignment, the newly created property, is what DefineProperty
            // receives.
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "class"));
            DefineProperty(Functions = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "function"));
            DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "usage"));
            DefineProperty(YearOfConstruction = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, BuildingSchemaUtility.NameSpace, "yearOfConstruction"));
            DefineProperty(YearOfDemolition = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, BuildingSchemaUtility.NameSpace, "yearOfDemolition"));
            DefineProperty(RoofType = new SingleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "roofType"));
            DefineProperty(MeasuredHeight = new SingleValueNodeProperty<MeasuredHeight>(OwnerDocument, null, MeasuredHeightParser.Instance, BuildingSchemaUtility.NameSpace, "measuredHeight"));
            DefineProperty(StoreysAboveGround = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, BuildingSchemaUtility.NameSpace, "storeysAboveGround"));
            DefineProperty(StoreysBelowGround = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, BuildingSchemaUtility.NameSpace, "storeysBelowGround"));
            DefineProperty(StoreyHeightsAboveGround = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, BuildingSchemaUtility.NameSpace, "storeyHeightsAboveGround"));
            DefineProperty(StoreyHeightsBelowGround = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, BuildingSchemaUtility.NameSpace, "storeyHeightsBelowGround"));
            DefineProperty(Lod0FootPrint = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod0, BuildingSchemaUtility.NameSpace, "lod0FootPrint", VisualizationBehaviour.Ignore));
            DefineProperty(Lod0RoofEdge = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod0, BuildingSchemaUtility.NameSpace, "lod0RoofEdge", VisualizationBehaviour.Ignore));
            DefineProperty(Lod1Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod1, BuildingSchemaUtility.NameSpace, "lod1Solid"));
            DefineProperty(Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod1, BuildingSchemaUtility.NameSpace, "lod1MultiSurface"));
            DefineProperty(Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod1, BuildingSchemaUtility.NameSpace, "lod1TerrainIntersection", VisualizationBehaviour.Ignore));
            DefineProperty(Lod2Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod2, BuildingSchemaUtility.NameSpace, "lod2Solid"));
            DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, BuildingSchemaUtility.NameSpace, "lod2MultiSurface"));
            DefineProperty(Lod2MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, BuildingSchemaUtility.NameSpace, "lod2MultiCurve"));
            DefineProperty(Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, BuildingSchemaUtility.NameSpace, "lod2TerrainIntersection", VisualizationBehaviour.Ignore));
            DefineProperty(OuterBuildingInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingInstallation>(OwnerDocument, BuildingSchemaUtility.NameSpace, "outerBuildingInstallation"));
            DefineProperty(InteriorBuildingInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntBuildingInstallation>(OwnerDocument, BuildingSchemaUtility.NameSpace, "interiorBuildingInstallation"));
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, BuildingSchemaUtility.NameSpace, "boundedBy"));
            DefineProperty(Lod3Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod3, BuildingSchemaUtility.NameSpace, "lod3Solid"));
            DefineProperty(Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, BuildingSchemaUtility.NameSpace, "lod3MultiSurface"));
            DefineProperty(Lod3MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, BuildingSchemaUtility.NameSpace, "lod3MultiCurve"));
            DefineProperty(Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, BuildingSchemaUtility.NameSpace, "lod3TerrainIntersection", VisualizationBehaviour.Ignore));
            DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4Solid"));
            DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4MultiSurface"));
            DefineProperty(Lod4MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4MultiCurve"));
            DefineProperty(Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4TerrainIntersection", VisualizationBehaviour.Ignore));
            DefineProperty(InteriorRooms = new MultipleSingleInnerClassNodePropertyNodeProperty<Room>(OwnerDocument, BuildingSchemaUtility.NameSpace, "interiorRoom"));
            DefineProperty(ConsistsOfBuildingParts = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingPart>(OwnerDocument, BuildingSchemaUtility.NameSpace, "consistsOfBuildingPart"));
            DefineProperty(Address = new MultipleSingleInnerClassNodePropertyNodeProperty<Address>(OwnerDocument, BuildingSchemaUtility.NameSpace, "address", VisualizationBehaviour.Ignore));
        }
    }
}
