/*
 * Two enums that select the project variant and the Maks project variant; their members are
 * numbered from zero in declaration order.
 */
namespace UI.Validation.Utility
{
    public enum ValidationProjectType
    {
        V2019,
        V2022,
        Lite,
        Guncelleme
    }

    public enum ValidationMaksProjectType
    {
        F2020,
        F2023,
        M2018,
        M2020,
        M2023,
        Continuity
    }
}
