/*
 * Turns a value of type T into its text form.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IFormatter<T>
    {
        string Format(T value);
    }
}
