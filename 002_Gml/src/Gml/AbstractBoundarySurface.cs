/*
 * Defines what building, bridge and tunnel boundary surfaces share: optional multi-surface
 * geometry at detail levels 2, 3 and 4, plus a list of openings. The constructor creates each
 * property, hands it to DefineProperty, and names its element in the namespace that the concrete
 * subclass passes through. The wall, roof, floor and similar subclasses all pass the building
 * namespace.
 */
using Gml.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public abstract class AbstractBoundarySurface : AbstractCityObject
    {
        #region Properties
        #region PropertyDeclarations
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractOpening> Openings;
        #endregion
        #endregion
        #region Constructors
        public AbstractBoundarySurface(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
            LodSingleInnerClassNodeProperty<MultiSurface> accessHelper;
            // Each geometry property is paired with the LodMask of its own level, so
            // lod2MultiSurface goes with LodMask.Lod2, lod3 with Lod3 and lod4 with Lod4.
            DefineProperty(accessHelper = Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", VisualizationBehaviour.AddNode));
            DefineProperty(accessHelper = Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode));
            DefineProperty(accessHelper = Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode));
            // Openings is a list property, so one surface may hold zero or many opening elements,
            // each an AbstractOpening such as a Door or Window.
            DefineProperty(Openings = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractOpening>(OwnerDocument, GmlNameSpace, "opening", VisualizationBehaviour.AddNode));
        }
        #endregion
    }
}
