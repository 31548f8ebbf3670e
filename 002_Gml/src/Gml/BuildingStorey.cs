/*
 * Models a building storey element whose own namespace is SydavelSchemaUtility.NameSpace. It
 * registers an LoD2 multi-surface and a set of boundary surfaces, and both add nodes to the
 * visualization tree. It also registers descriptive properties: strings, a repeated storey usage
 * list, an optional integer count, and nested independent sections that also add visualization
 * nodes.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class BuildingStorey : AbstractCityObject
    {
    	public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        public readonly SingleStringValueNodeProperty objectID;
        public readonly SingleStringValueNodeProperty storeyNumber;
        /// <summary>
        /// This is nullable with a null default, so a storey without the element keeps null rather
        /// than zero. When the element is present, its text is parsed as an Int32.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<int> independentSectionCount;
        public readonly SingleStringValueNodeProperty buildingObjectReference;
        /// <summary>
        /// Holds every storeyUsage element, so a storey may list several usages.
        /// </summary>
        public readonly MultipleStringValueNodeProperty storeyUsage;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingIndependentSection> independentSection;

        public BuildingStorey(IGmlDocument ownerDocument)
            : base(ownerDocument, SydavelSchemaUtility.NameSpace)
        {
        	// The geometry and boundary properties name SydavelSchemaUtility.NameSpace directly,
        	// while the later properties use GmlNameSpace from the base.
        	DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, SydavelSchemaUtility.NameSpace, "lod2MultiSurface", Visualization.VisualizationBehaviour.AddNode));
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, SydavelSchemaUtility.NameSpace, "boundedBy", Visualization.VisualizationBehaviour.AddNode));

            SingleStringValueNodeProperty c;
            DefineProperty(objectID = c = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "objectID"));
            DefineProperty(storeyNumber = c = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "storeyNumber"));
            DefineProperty(independentSectionCount = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "independentSectionCount"));
            DefineProperty(buildingObjectReference = c = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "buildingObjectReference"));
            DefineProperty(storeyUsage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "storeyUsage"));
            DefineProperty(independentSection = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingIndependentSection>(OwnerDocument, GmlNameSpace, "independentSection", Visualization.VisualizationBehaviour.AddNode));
        }
    }
}
