/*
 * Adds balcony attributes to BuildingInstallation: an identifier, a text reference to the owning
 * independent section, two optional areas and a geometry suitability string. All five are
 * registered in the constructor under SydavelSchemaUtility.NameSpace, not the inherited namespace.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class BuildingBalkony : BuildingInstallation
    {
        public readonly SingleStringValueNodeProperty objectID;
        public readonly SingleStringValueNodeProperty independentSectionObjectReference;
        public readonly SingleNullableValueNodeProperty<double> planArea;
        public readonly SingleNullableValueNodeProperty<double> calculatedArea;
        public readonly SingleStringValueNodeProperty geometrySuitability;
        public BuildingBalkony(IGmlDocument ownerDocument) : base(ownerDocument)
        {
            DefineProperty(objectID = new SingleStringValueNodeProperty(OwnerDocument, SydavelSchemaUtility.NameSpace, "objectID"));
            // The owning section is held as a plain string, and nothing in this class resolves it
            // to a BuildingIndependentSection object.
            DefineProperty(independentSectionObjectReference = new SingleStringValueNodeProperty(OwnerDocument, SydavelSchemaUtility.NameSpace, "independentSectionObjectReference"));
            DefineProperty(planArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, SydavelSchemaUtility.NameSpace, "planArea"));
            DefineProperty(calculatedArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, SydavelSchemaUtility.NameSpace, "calculatedArea"));
            DefineProperty(geometrySuitability = new SingleStringValueNodeProperty(OwnerDocument, SydavelSchemaUtility.NameSpace, "geometrySuitability"));
        }
    }
}
