using System;
using System.Collections.Generic;
using System.IO;
using Gml;
using Gml.Validation;
using UI.Validation.SYDAVEL.RestAPIElements;

namespace UI.Validation.GeneralProcesses
{
    /// <summary>
    /// Runs the library's geometric rule set (GeometricValidationRules.xml beside the program) on one GML file.
    /// </summary>
    public sealed class GeometricValidation
    {
        public const string RULES_FILE_NAME = "GeometricValidationRules.xml";
        public readonly List<LogEntry> LogEntries = new List<LogEntry>();
        private readonly FileInfo fileInfo;

        public GeometricValidation(FileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }

        /// <summary>
        /// Each rule's warnings become log entries; true when there is none.
        /// </summary>
        public bool Validate()
        {
            try
            {
                GmlDeserializationInformation information = new GmlDeserializationInformation();
                CityGmlDocument document = SchematicValidation.Load(fileInfo, information);
                int first = information.DeserializeWarnings.Count;

                foreach (ValidationRule rule in ValidationRuleContainer.LoadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RULES_FILE_NAME)).Rules)
                {
                    rule.Validate(document, information);
                }

                SchematicValidation.AddWarnings(fileInfo, information, first, 1, LogEntries);
            }
            catch (Exception ex)
            {
                LogEntries.Add(new LogEntry() { FileName = fileInfo.Name, LogType = 0, ObjectId = "CityModel", Message = ex.Message });
            }

            return LogEntries.Count == 0;
        }
    }
}
