/*
 * The non-generic interface exposes a validator name; the generic one adds Validate, which reports
 * on an extracted value through the output.
 */
using UI.Validation.Core.Output;

namespace UI.Validation.Core
{
    public interface IValidator
    {
        string Name { get; }
    }

    public interface IValidator<T> : IValidator
    {
        void Validate(T extraction, IValidationOutput output);
    }
}
