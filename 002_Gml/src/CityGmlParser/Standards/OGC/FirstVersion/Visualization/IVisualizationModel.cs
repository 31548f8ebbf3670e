/*
 * Marker interface with no members for models placed in visualization nodes.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public interface IVisualizationModel
    {
    }
}
