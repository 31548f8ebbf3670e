using System;
using System.Collections.Generic;
using System.IO;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using UI.Validation.SYDAVEL.RestAPIElements;

namespace UI.Validation.GeneralProcesses
{
    /// <summary>
    /// Validates one GML file against the schema the object model knows: the file loads and every element is known.
    /// </summary>
    public sealed class SchematicValidation
    {
        public readonly List<LogEntry> LogEntries = new List<LogEntry>();
        private readonly FileInfo fileInfo;

        public SchematicValidation(FileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }

        /// <summary>
        /// Loads the file and turns the loader's warnings (unknown nodes with their lines) into log entries.
        /// </summary>
        public bool Validate()
        {
            GmlDeserializationInformation information = new GmlDeserializationInformation();

            try
            {
                Load(fileInfo, information);
            }
            catch (Exception ex)
            {
                LogEntries.Add(new LogEntry() { FileName = fileInfo.Name, LogType = 0, ObjectId = "CityModel", Message = ex.Message });
            }

            AddWarnings(fileInfo, information, 0, 0, LogEntries);
            return LogEntries.Count == 0;
        }

        internal static CityGmlDocument Load(FileInfo fileInfo, GmlDeserializationInformation information)
        {
            CityGmlDocument document = new CityGmlDocument(true);
            document.LoadFromDocument(XmlDeserializationInformation.Load(fileInfo.FullName, information), information);
            return document;
        }

        internal static void AddWarnings(FileInfo fileInfo, GmlDeserializationInformation information, int first, int logType, List<LogEntry> logEntries)
        {
            for (int i = first; i < information.DeserializeWarnings.Count; i++)
            {
                logEntries.Add(new LogEntry() { FileName = fileInfo.Name, LogType = logType, ObjectId = "CityModel", Message = information.DeserializeWarnings[i].Current });
            }
        }
    }
}
