/*
 * Describes city furniture as a city object. It has explicit geometry, a terrain intersection and
 * an implicit representation for each level of detail from 1 to 4, plus one function string and
 * one class string. Every property is created with GmlNameSpace from the base, and the constructor
 * passes CityFurnitureSchemaUtility.NameSpace to that base.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class CityFurniture : AbstractCityObject
    {
        /// <summary>
        /// For each level from 1 to 4, the geometry, terrain intersection and implicit
        /// representation are all tagged with that level's mask. At level 2, for example, all three
        /// carry LodMask.Lod2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod1Geometry;

        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;

        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;

        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;

        /// <summary>
        /// These terrain intersections pass no visualization behaviour, whereas AbstractBuilding
        /// creates its own with VisualizationBehaviour.Ignore.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;

        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;

        /// <summary>
        /// Implicit representations are typed as ImplicitGeometry, while the plain geometry
        /// properties accept any AbstractGeometry.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod1ImplicitRepresentation;

        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod2ImplicitRepresentation;

        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod3ImplicitRepresentation;

        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;

        /// <summary>
        /// Function is a single string here, unlike the multiple-string Functions property used by
        /// the building classes.
        /// </summary>
        public readonly SingleStringValueNodeProperty Function;

        public readonly SingleStringValueNodeProperty Class;

        /// <summary>
        /// Registration follows the field order: the four geometries, the four terrain
        /// intersections, the four implicit representations, then Function and Class.
        /// </summary>
        public CityFurniture(IGmlDocument ownerDocument)
            : base(ownerDocument, CityFurnitureSchemaUtility.NameSpace)
        {
            DefineProperty(Lod1Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Geometry"));
            DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry"));
            DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry"));
            DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry"));
            DefineProperty(Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1TerrainIntersection"));
            DefineProperty(Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2TerrainIntersection"));
            DefineProperty(Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3TerrainIntersection"));
            DefineProperty(Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4TerrainIntersection"));
            DefineProperty(Lod1ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1ImplicitRepresentation"));
            DefineProperty(Lod2ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2ImplicitRepresentation"));
            DefineProperty(Lod3ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3ImplicitRepresentation"));
            DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4ImplicitRepresentation"));
            DefineProperty(Function = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
        }
    }
}
