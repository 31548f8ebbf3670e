/*
 * Defines the common base for openings such as doors and windows: optional multi-surface geometry
 * at detail levels 3 and 4. The constructor creates both properties in the namespace supplied by
 * the concrete subclass.
 */
using Gml.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    [CommonSchemaType("BridgeSchema", "BuildingSchema", "TunnelSchema")]
    public abstract class AbstractOpening : AbstractCityObject
    {
        #region Properties
        #region PropertyDeclarations
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
        #endregion
        #endregion
        #region Constructors
        public AbstractOpening(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
            LodSingleInnerClassNodeProperty<MultiSurface> accessHelper;
            // Unlike AbstractBoundarySurface, no lod2MultiSurface property is declared; only LOD3
            // and LOD4 geometry exists for openings.
            DefineProperty(accessHelper = Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", VisualizationBehaviour.AddNode));
            DefineProperty(accessHelper = Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", VisualizationBehaviour.AddNode));
        }
        #endregion
    }
}
