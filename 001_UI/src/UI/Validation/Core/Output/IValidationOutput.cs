/*
 * Receives validation results: errors and warnings tied to an object ID, exceptions tied to a
 * validator name, a success signal, and comparison messages tied to a file name.
 */
using System;

namespace UI.Validation.Core.Output
{
    public interface IValidationOutput
    {
        void OutputError(string error, string objectID);
        void OutputWarning(string warning, string objectID);
        void OutputException(Exception exception, string validatorName);
        void OutputSuccess();
        void OutputComparingError(string filename, string error);
        void OutputComparingWarning(string filename, string error);
    }
}
