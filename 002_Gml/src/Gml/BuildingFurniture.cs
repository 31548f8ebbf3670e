/*
 * Describes furniture inside a building. It has LOD 4 geometry only, either explicit or as an
 * implicit representation, plus class, function and usage strings, all in the building namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class BuildingFurniture : AbstractCityObject
    {
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;

        public readonly MultipleStringValueNodeProperty Functions;

        public readonly MultipleStringValueNodeProperty Usage;

        public readonly SingleStringValueNodeProperty Class;

        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;

        /// <summary>
        /// Functions, Usage and Class are registered before the two geometry properties, which is
        /// not the order in which the fields are declared. Both geometry properties are tagged
        /// LodMask.Lod4.
        /// </summary>
        public BuildingFurniture(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
            DefineProperty(Functions = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "function"));
            DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "usage"));
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, BuildingSchemaUtility.NameSpace, "class"));
            DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4Geometry"));
            DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod4, BuildingSchemaUtility.NameSpace, "lod4ImplicitRepresentation"));
        }
    }
}
