/*
 * Represents a room in the building namespace, marked for the bridge and building schemas. It
 * holds class, function and usage strings, LOD4 solid and multi-surface geometry, bounding
 * surfaces, interior furniture and room installations. The constructor creates each property and
 * hands it to DefineProperty, with element names resolved in the namespace passed to the base.
 */
using Gml.Visualization;
using System.Xml.XPath;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema")]
    public sealed class Room : AbstractCityObject
    {
        #region Properties
        #region PropertyDeclarations
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingFurniture> InteriorFurnitures;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntBuildingInstallation> RoomInstallations;
        public readonly MultipleStringValueNodeProperty Functions;
        public readonly MultipleStringValueNodeProperty Usage;
        public readonly SingleStringValueNodeProperty Class;
        #endregion
        #endregion
        #region Constructors
        public Room(IGmlDocument ownerDocument)
            : base(ownerDocument, BuildingSchemaUtility.NameSpace)
        {
            MultipleStringValueNodeProperty accessHelper;
            // function and usage use the multi-value string property, so they may repeat, while
            // class uses the single-value string property.
            DefineProperty(accessHelper = Functions = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            DefineProperty(accessHelper = Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            // Both geometry properties carry LodMask.Lod4; a room declares no geometry at lower
            // detail levels.
            DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid", VisualizationBehaviour.AddNode));
            DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode));
            // boundedBy accepts any AbstractBoundarySurface subclass, such as WallSurface or
            // FloorSurface. Doors and windows hang off those surfaces' Openings, not off the room.
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", VisualizationBehaviour.AddNode));
            // Furniture and installations are nested city objects, each given AddNode
            // visualization like the geometry.
            DefineProperty(InteriorFurnitures = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingFurniture>(OwnerDocument, GmlNameSpace, "interiorFurniture", VisualizationBehaviour.AddNode));
            DefineProperty(RoomInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntBuildingInstallation>(OwnerDocument, GmlNameSpace, "roomInstallation", VisualizationBehaviour.AddNode));
        }
        #endregion
    }
}
