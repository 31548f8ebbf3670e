/*
 * Base class for buildings in the SydavelSchemaUtility.NameSpace namespace. It adds a fixed set of
 * identifying and location properties to AbstractBuilding. Each property is registered through
 * DefineProperty under GmlNameSpace, with a local name equal to its field name. Text values are
 * kept as strings, the three reference numbers are optional Int32 values, and roofProjectionArea
 * is an optional double. Subclasses pass only the document, because the namespace is fixed here.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class SydavelAbstractBuilding : AbstractBuilding
    {
        public readonly SingleStringValueNodeProperty objectID;
        public readonly SingleStringValueNodeProperty constructionID;
        public readonly SingleStringValueNodeProperty takbisPropertyIdentityNumber;
        public readonly SingleStringValueNodeProperty provinceName;
        /// <summary>
        /// This is nullable with a null default, so a missing element stays null instead of
        /// becoming 0. Text that is present goes through Int32Parser.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<int> takbisProvinceReference;
        public readonly SingleStringValueNodeProperty districtName;
        public readonly SingleNullableValueNodeProperty<int> takbisDistrictReference;
        public readonly SingleStringValueNodeProperty neighbourhoodName;
        public readonly SingleNullableValueNodeProperty<int> takbisNeighbourhoodReference;
        /// <summary>
        /// Block and parcel numbers are kept as strings, with no numeric parsing.
        /// </summary>
        public readonly SingleStringValueNodeProperty blockNumber;
        public readonly SingleStringValueNodeProperty parcelNumber;
        public readonly SingleStringValueNodeProperty tenderRegistrationNumber;
        public readonly SingleStringValueNodeProperty buildingType;
        /// <summary>
        /// An optional double read by DoubleParser; it is null when the element is absent.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<double> roofProjectionArea;
        public readonly SingleStringValueNodeProperty maksBuildingReference;

        public SydavelAbstractBuilding(IGmlDocument ownerDocument)
            : base(ownerDocument, SydavelSchemaUtility.NameSpace)
        {
            SingleStringValueNodeProperty a;
            DefineProperty(objectID = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "objectID"));
            DefineProperty(constructionID = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "constructionID"));
            DefineProperty(takbisPropertyIdentityNumber = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "takbisPropertyIdentityNumber"));
            DefineProperty(provinceName = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "provinceName"));
            SingleNullableValueNodeProperty<int> c;
            DefineProperty(takbisProvinceReference = c = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "takbisProvinceReference"));
            DefineProperty(districtName = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "districtName"));
            DefineProperty(takbisDistrictReference = c = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "takbisDistrictReference"));
            DefineProperty(neighbourhoodName = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "neighbourhoodName"));
            DefineProperty(takbisNeighbourhoodReference = c = new SingleNullableValueNodeProperty<int>(OwnerDocument, null, Int32Parser.Instance, GmlNameSpace, "takbisNeighbourhoodReference"));
            DefineProperty(blockNumber = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "blockNumber"));
            DefineProperty(parcelNumber = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "parcelNumber"));
            DefineProperty(tenderRegistrationNumber = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "tenderRegistrationNumber"));
            DefineProperty(buildingType = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "buildingType"));
            DefineProperty(roofProjectionArea = new SingleNullableValueNodeProperty<double>(OwnerDocument, null, DoubleParser.Instance, GmlNameSpace, "roofProjectionArea"));
            DefineProperty(maksBuildingReference = a = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "maksBuildingReference"));
        }
    }
}
