namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
    /// <summary>
    /// Marks the extraction classes of the architectural model.
    /// </summary>
    public interface IExtraction
    {
    }
}
