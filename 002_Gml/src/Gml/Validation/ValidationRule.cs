/*
 * Base for configurable checks that run over a loaded GML document and report through its
 * deserialization information.
 */
namespace Gml.Validation
{
    public abstract class ValidationRule
    {
        public abstract void Validate(IGmlDocument document, GmlDeserializationInformation deserializationInformation);
    }

}
