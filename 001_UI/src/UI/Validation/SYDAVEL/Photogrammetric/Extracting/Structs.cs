/*
 * Photogrammetric counterparts of the architectural structs. This BuildingProjectProperties is a
 * separate type in another namespace, and its fields have the same names and types as a subset of
 * the architectural one. PhotoUIInformations adds city and district references next to the tender
 * reference and EPSG codes.
 */
namespace UI.Validation.SYDAVEL.Photogrammetric.Extracting
{
    public struct BuildingProjectProperties
    {
        public string[] ConstructionID;
        public long[] TakbisNeighbourhoodReference;
        public long[] TakbisPropertyIdentityNumber;
        public string[] BlockNumber;
        public string[] ParcelNumber;
        public string[] TenderRegistrationNumber;
        public long[] BuildingType;
        public double[] RoofProjectionArea;
        public long[] MaksIdentityNumber;
    }
    public struct PhotoUIInformations
    {
        public string CityRef;
        public string DistrictRef;
        public string TenderRef;
        public string EPSGCode;
        public string EPSGCode2;
    }
}
