/*
 * Models one independent section of a building as a city object. Its LOD2 surface geometry,
 * bounding surfaces, balconies and parts are nested object lists, while identifiers, references,
 * areas and notes are simple text or numeric elements. The constructor passes
 * SydavelSchemaUtility.NameSpace to the base and registers each property with DefineProperty. The
 * geometry lists and balconies use SydavelSchemaUtility.NameSpace, and the descriptive fields and
 * independentSectionPart use the inherited GmlNameSpace. Links to the storey and to other records
 * are stored only as strings.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class BuildingIndependentSection : AbstractCityObject
    {
        /// <summary>
        /// Uses the LOD-aware property, so this geometry adds to visualization, bounding boxes and
        /// vertex counts only when the requested mask covers Lod2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        public readonly SingleStringValueNodeProperty objectID;
        public readonly SingleStringValueNodeProperty takbisPropertyIdentityNumber;
        public readonly SingleStringValueNodeProperty integrationState;
        public readonly SingleStringValueNodeProperty storeyObjectReference;
        public readonly SingleStringValueNodeProperty independentSectionNumber;
        /// <summary>
        /// A repeated list in which each independentSectionCardinalDirection element (singular
        /// name) becomes one string entry.
        /// </summary>
        public readonly MultipleStringValueNodeProperty independentSectionCardinalDirections;
        public readonly SingleNullableValueNodeProperty<double> independentSectionNetArea;
        public readonly SingleNullableValueNodeProperty<double> independentSectionGrossArea;
        public readonly SingleNullableValueNodeProperty<int> partCount;
        public readonly SingleStringValueNodeProperty geometrySuitability;
        public readonly SingleStringValueNodeProperty maksIndependentSectionReference;
        public readonly SingleStringValueNodeProperty independentSectionUsage;
        public readonly SingleStringValueNodeProperty additionalNote;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingBalkony> Balkony;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingIndependentSectionPart> independentSectionPart;

        public BuildingIndependentSection(IGmlDocument ownerDocument) : base(ownerDocument, SydavelSchemaUtility.NameSpace)
        {
            DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument
                , LodMask.Lod2
                , SydavelSchemaUtility.NameSpace
                , "lod2MultiSurface"
                , Gml.Visualization.VisualizationBehaviour.AddNode));
            // Typed as AbstractBoundarySurface, so any subtype of it can be held in the list.
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, SydavelSchemaUtility.NameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            DefineProperty(objectID = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "objectID"));
            DefineProperty(takbisPropertyIdentityNumber = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "takbisPropertyIdentityNumber"));
            DefineProperty(integrationState = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "integrationState"));
            // The storey link is a plain string, and no object lookup happens here.
            DefineProperty(storeyObjectReference = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "storeyObjectReference"));
            DefineProperty(independentSectionNumber = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "independentSectionNumber"));
            DefineProperty(independentSectionCardinalDirections = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "independentSectionCardinalDirection"));
            // Both areas are parsed with DoubleParser into nullable doubles with a null default,
            // so a section may carry either area, both or neither.
            DefineProperty(independentSectionNetArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "independentSectionNetArea"));
            DefineProperty(independentSectionGrossArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "independentSectionGrossArea"));
            DefineProperty(partCount = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "partCount"));
            DefineProperty(geometrySuitability = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "geometrySuitability"));
            DefineProperty(maksIndependentSectionReference = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "maksIndependentSectionReference"));
            DefineProperty(independentSectionUsage = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "independentSectionUsage"));
            DefineProperty(additionalNote = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "additionalNote"));
            // Balconies and parts are lists of nested objects. Each item gets its own wrapper from
            // CreateProperty with the list's element name, but balkony uses
            // SydavelSchemaUtility.NameSpace while independentSectionPart uses GmlNameSpace.
            DefineProperty(Balkony = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingBalkony>(OwnerDocument, SydavelSchemaUtility.NameSpace, "balkony", Gml.Visualization.VisualizationBehaviour.AddNode));
            DefineProperty(independentSectionPart = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingIndependentSectionPart>(OwnerDocument, GmlNameSpace, "independentSectionPart", Gml.Visualization.VisualizationBehaviour.AddNode));
        }
    }
}
