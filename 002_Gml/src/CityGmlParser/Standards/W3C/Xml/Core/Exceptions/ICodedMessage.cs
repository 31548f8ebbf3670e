namespace CityGmlParser.Standards.W3C.Xml.Core.Exceptions
{
    /// <summary>
    /// A message that carries a numeric code.
    /// </summary>
    public interface ICodedMessage
    {
        int Code { get; }
    }
}
