/*
 * Marker interface with no members; ScalarUnitSpace refers to its unit system through it.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public interface IUnitSystem
    {
    }
}
