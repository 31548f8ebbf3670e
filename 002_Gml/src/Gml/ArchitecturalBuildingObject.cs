/*
 * Describes a building record as a set of XML child-element properties on top of
 * SydavelAbstractBuilding. The constructor builds one property object per element and registers
 * each one through DefineProperty, and reading and writing then go through those objects. Text
 * fields are kept as raw strings. Counts and the height are parsed into nullable int or double
 * values with a null default. Storeys are a repeated list of BuildingStorey objects, and every
 * element is looked up in the inherited GmlNameSpace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class ArchitecturalBuildingObject : SydavelAbstractBuilding
    {
        /// <summary>
        /// Each readonly field is assigned exactly once, inside the DefineProperty call that
        /// registers it, so the field and the registered property are the same object.
        /// </summary>
        public readonly SingleStringValueNodeProperty blockName;
        public readonly SingleNullableValueNodeProperty<int> totalIndependentSectionCount;
        public readonly SingleStringValueNodeProperty architecturalProjectConfirmationDate;
        public readonly SingleNullableValueNodeProperty<int> elevatorCount;
        public readonly SingleNullableValueNodeProperty<double> buildingHeight;
        public readonly SingleStringValueNodeProperty geometrySuitability;
        public readonly SingleNullableValueNodeProperty<int> totalStoreyCount;
        public readonly SingleStringValueNodeProperty architecturalPlanID;
        public readonly SingleStringValueNodeProperty additionalNote;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BuildingStorey> storey;
        public ArchitecturalBuildingObject(IGmlDocument ownerDocument) : base(ownerDocument)
        {
            DefineProperty(blockName = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "blockName"));
            // Counts use the shared Int32Parser and are given no default value (null).
            DefineProperty(totalIndependentSectionCount = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "totalIndependentSectionCount"));
            DefineProperty(architecturalProjectConfirmationDate = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "architecturalProjectConfirmationDate"));
            DefineProperty(elevatorCount = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "elevatorCount"));
            DefineProperty(buildingHeight = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "buildingHeight"));
            DefineProperty(geometrySuitability = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "geometrySuitability"));
            DefineProperty(totalStoreyCount = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "totalStoreyCount"));
            DefineProperty(architecturalPlanID = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "architecturalPlanID"));
            DefineProperty(additionalNote = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "additionalNote"));
            // Storeys are registered with VisualizationBehaviour.AddNode, while
            // SingleStringValueNodeProperty fixes its own behaviour to Ignore.
            DefineProperty(storey = new MultipleSingleInnerClassNodePropertyNodeProperty<BuildingStorey>(OwnerDocument, GmlNameSpace, "storey", Gml.Visualization.VisualizationBehaviour.AddNode));
        }
    }
}
