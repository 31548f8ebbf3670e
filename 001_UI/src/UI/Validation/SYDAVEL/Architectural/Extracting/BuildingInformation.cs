/*
 * Plain holder for the one district database row that BuildingExtraction reads, with each field
 * filled from the column of the same name.
 */
namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    public sealed class BuildingDBInformation
    {
        public long MahalleRef;
        public string AdaNo;
        public string ParselNo;
        public long AnaTasinmazZeminRef;
        public string BelgeRef;
        public string BelgeTarih;
        public string DosyaAdi;
    }
}
