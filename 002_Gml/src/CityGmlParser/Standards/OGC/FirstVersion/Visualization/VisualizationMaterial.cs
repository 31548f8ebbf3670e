/*
 * Abstract base with no members for the standard, texture and X3D materials.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public abstract class VisualizationMaterial
    {
    }
}
