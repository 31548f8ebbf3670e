/*
 * Describes an installation on a building's exterior, the type behind AbstractBuilding's outer
 * installations. It has class, function and usage strings, geometry for levels 2 to 4 and
 * repeatable boundary surfaces, all in the building namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    /// <summary>
    /// Unlike the other concrete classes here, this class is not sealed, so it can be subclassed.
    /// </summary>
    public class BuildingInstallation : AbstractCityObject
    {
        public readonly SingleStringValueNodeProperty Class;

        public readonly MultipleStringValueNodeProperty Functions;

        public readonly MultipleStringValueNodeProperty Usage;

        /// <summary>
        /// Each geometry property accepts any AbstractGeometry and is tagged with the LodMask of
        /// its level. None of them passes a visualization behaviour.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;

        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;

        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;

        /// <summary>
        /// Boundary surfaces use BuildingSchemaUtility.NameSpace here, while
        /// IntBuildingInstallation creates the same boundedBy element with GmlNameSpace.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;

        public BuildingInstallation(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "class"));
            DefineProperty(Functions = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "function"));
            DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "usage"));
            DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod2, BuildingSchemaUtility.NameSpace, "lod2Geometry"));
            DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod3, BuildingSchemaUtility.NameSpace, "lod3Geometry"));
            DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4Geometry"));
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, BuildingSchemaUtility.NameSpace, "boundedBy"));
        }
    }
}
