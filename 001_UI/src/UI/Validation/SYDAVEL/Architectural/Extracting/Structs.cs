/*
 * Value types that carry UI settings and properties read from architectural models. Apart from the
 * UI settings, every field is an array and defaults to null in a new struct. Because these are
 * structs holding arrays, copying one copies only the array references, so the copy and the
 * original share elements. Coded properties such as BuildingType, DoorUsage and WindowUsage are
 * long arrays, the same type as CodeListMember.Code.
 */
namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    /// <summary>
    /// The only struct here with scalar fields: two EPSG code strings, a tender reference, and two
    /// flags that each switch off a group of controls.
    /// </summary>
    public struct ArchUIInformations
    {
        public string TenderRef;
        public string EPSGCode;
        public string EPSGCode2;
        public bool SkipNameRelatedControls;
        public bool SkipGeographicControls;
    }

    /// <summary>
    /// Per-building properties. Identifiers such as block and parcel numbers are kept as strings,
    /// counts and references as long, and areas and heights as double.
    /// </summary>
    public struct BuildingProjectProperties
    {
        public string[] ConstructionID;
        public long[] TakbisPropertyIdentityNumber;
        public string[] BlockNumber;
        public string[] ParcelNumber;
        public string[] TenderRegistrationNumber;
        public long[] BuildingType;
        public long[] GeometrySuitability;
        public string[] ArchitecturalPlanID;
        public string[] AdditionalNote;
        public long[] TakbisNeighbourhoodReference;
        public long[] TotalIndependentSectionCount;
        public long[] ElevatorCount;
        public double[] RoofProjectionArea;
        public double[] BuildingHeight;
        public string[] ArchitecturalProjectConfirmationDate;
        public long[] MaksIdentityNumber;
        public long[] MaksIntegrationState;
    }

    public struct CommonAreaInteriorProjectProperties
    {
        public long[] RoomInstallationUsage;
    }

    /// <summary>
    /// Links each common room to a storey through a string object reference, next to a coded usage
    /// and a calculated area.
    /// </summary>
    public struct CommonRoomProjectProperties
    {
        public string[] StoreyObjectReference;
        public long[] CommonAreaUsage;
        public double[] CalculatedArea;
    }

    public struct DoorProjectProperties
    {
        public long[] DoorUsage;
    }

    public struct ISPInteriorProjectProperties
    {
        public long[] RoomInstallationUsage;
    }

    /// <summary>
    /// Adds a string reference to the owning independent section, plus area and volume
    /// measurements.
    /// </summary>
    public struct IndependentSectionPartProjectProperties
    {
        public string[] IndependentSectionObjectReference;
        public long[] PartUsage;
        public long[] GeometrySuitability;
        public string[] AdditionalNote;
        public double[] PlanArea;
        public double[] CalculatedArea;
        public double[] Volume;
    }

    /// <summary>
    /// The widest property set here, with string registration fields next to long Maks identity
    /// numbers and integration states.
    /// </summary>
    public struct IndependentSectionProjectProperties
    {
        public long[] GeometrySuitability;
        public long[] IntegrationState;
        public string[] IndependentSectionNumber;
        public long[] TakbisPropertyIdentityNumber;
        public string[] AdditionalNote;
        public long[] IndependentSectionCardinalDirection;
        public long[] IndependentSectionUsage;
        public long[] PartCount;
        public double[] IndependentSectionPlanNetArea;
        public double[] IndependentSectionPlanGrossArea;
        public double[] IndependentSectionCalculatedArea;
        public string[] BlockName;
        public string[] Entrance;
        public long[] MaksIdentityNumber;
        public long[] MaksNumaratajIdentityNumber;
        public long[] MaksIntegrationState;
        public string[] PropertyLot;
        public string[] RegisteredQuality;
        public string[] RegisteredInstallation;
        public string[] RegisteredFloorDefinition;
    }

    public struct StoreyProjectProperties
    {
        public string[] StoreyNumber;
        public long[] StoreyUsage;
        public long[] IndependentSectionCount;
    }
    /// <summary>
    /// BalkonyProjectProperties and TerraceProjectProperties declare the same five fields with the
    /// same types, but they remain separate types.
    /// </summary>
    public struct BalkonyProjectProperties
    {
        public string[] IndependentSectionObjectReference;
        public long[] GeometrySuitability;
        public string[] AdditionalNote;
        public double[] PlanArea;
        public double[] CalculatedArea;
    }
    public struct TerraceProjectProperties
    {
        public string[] IndependentSectionObjectReference;
        public long[] GeometrySuitability;
        public string[] AdditionalNote;
        public double[] PlanArea;
        public double[] CalculatedArea;

    }
    public struct WindowProjectProperties
    {
        public long[] WindowUsage;

    }
}
