using System.IO;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL;

namespace UI.Validation.GeneralProcesses
{
    /// <summary>
    /// Validates the properties of one GML file through its CityModelExtractionCandidate.
    /// </summary>
    public sealed class PropertyValidation
    {
        public string TenderRefMB;
        public string EPSGCode;
        public bool SkipNameRelatedControls;
        public bool SkipGeographicControls;
        public readonly ValidationFileOutput output;
        private readonly FileInfo fileInfo;

        public PropertyValidation(string path)
        {
            fileInfo = new FileInfo(path);
            output = new ValidationFileOutput(fileInfo);
        }

        /// <summary>
        /// Runs the candidate into the output; true when it gave no error.
        /// </summary>
        public bool Validate()
        {
            CityModelExtractionCandidate candidate = new CityModelExtractionCandidate(fileInfo)
            {
                TenderRefMB = TenderRefMB,
                EPSGCode = EPSGCode,
                SkipNameRelatedControls = SkipNameRelatedControls,
                SkipGeographicControls = SkipGeographicControls
            };
            candidate.Validate(output);

            return output.logEntries.TrueForAll(e => e.LogType != 0);
        }
    }
}
