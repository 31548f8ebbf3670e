/*
 * Describes a part of an independent section with its own LOD2 surfaces and bounding surfaces,
 * plus usage, areas, volume and notes. The constructor registers each property with
 * DefineProperty. The geometry lists use SydavelSchemaUtility.NameSpace and the descriptive fields
 * use the inherited GmlNameSpace. The link back to the owning section is a string in
 * independentSectionObjectReference, while BuildingIndependentSection holds its parts as a nested
 * list.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class BuildingIndependentSectionPart : AbstractCityObject
    {
        /// <summary>
        /// This geometry is skipped by visualization, bounding-box and vertex counting unless the
        /// requested mask includes Lod2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        public readonly SingleStringValueNodeProperty objectID;
        /// <summary>
        /// A plain string reference that is not checked against the section that holds this part.
        /// </summary>
        public readonly SingleStringValueNodeProperty independentSectionObjectReference;
        public readonly SingleStringValueNodeProperty partUsage;
        public readonly SingleNullableValueNodeProperty<double> planArea;
        public readonly SingleNullableValueNodeProperty<double> calculatedArea;
        public readonly SingleNullableValueNodeProperty<double> volume;
        public readonly SingleStringValueNodeProperty geometrySuitability;
        public readonly SingleStringValueNodeProperty additionalNote;
        public BuildingIndependentSectionPart(IGmlDocument ownerDocument) : base(ownerDocument, SydavelSchemaUtility.NameSpace)
        {
            DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument
                , LodMask.Lod2
                , SydavelSchemaUtility.NameSpace
                , "lod2MultiSurface"
                , Gml.Visualization.VisualizationBehaviour.AddNode));
            DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, SydavelSchemaUtility.NameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            DefineProperty(objectID = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "objectID"));
            DefineProperty(independentSectionObjectReference = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "independentSectionObjectReference"));
            DefineProperty(partUsage = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "partUsage"));
            // planArea, calculatedArea and volume are separate nullable doubles with null
            // defaults, and nothing here derives one from another or from the geometry.
            DefineProperty(planArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "planArea"));
            DefineProperty(calculatedArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "calculatedArea"));
            DefineProperty(volume = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "volume"));
            DefineProperty(geometrySuitability = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "geometrySuitability"));
            DefineProperty(additionalNote = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "additionalNote"));
        }
    }
}
