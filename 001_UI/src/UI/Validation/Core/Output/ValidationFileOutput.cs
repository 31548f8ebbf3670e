using System;
using System.Collections.Generic;
using System.IO;
using UI.Validation.SYDAVEL.RestAPIElements;

namespace UI.Validation.Core.Output
{
    /// <summary>
    /// Keeps every output of the validation of one file as a log entry
    /// (LogType 0 error, 1 warning, 2 exception, 3 success).
    /// </summary>
    public sealed class ValidationFileOutput : IValidationOutput
    {
        readonly FileInfo file;
        public List<LogEntry> logEntries = new List<LogEntry>();

        public ValidationFileOutput(FileInfo file) { this.file = file; }

        void Add(string fileName, int logType, string objectID, string message)
        {
            logEntries.Add(new LogEntry { FileName = fileName, LogType = logType, ObjectId = objectID, Message = message });
        }

        public void OutputError(string error, string objectID) { Add(file.Name, 0, objectID, error); }
        public void OutputWarning(string warning, string objectID) { Add(file.Name, 1, objectID, warning); }
        public void OutputException(Exception exception, string validatorName) { Add(file.Name, 2, validatorName, exception.Message); }
        public void OutputSuccess() { Add(file.Name, 3, "", ""); }
        public void OutputComparingError(string filename, string error) { Add(filename, 0, "", error); }
        public void OutputComparingWarning(string filename, string error) { Add(filename, 1, "", error); }
    }
}
