/*
 * A three-way status: still working, or finished with success or with failure.
 */
namespace CityGmlParser.Essentials.Expansion.Core
{
    public enum ResponseState
    {
        Working,
        Success,
        Failure
    }
}
