/*
 * An immutable material of X3D-style lighting parameters. The constructor copies each argument
 * into a readonly field without checks or conversion, so any range rules must be kept by the
 * callers that create it.
 */
namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public sealed class VisualizationX3DMaterial : VisualizationMaterial
    {
        public readonly double AmbientIntensity;
        public readonly VisualizationColor DiffuseColor;
        public readonly VisualizationColor EmissiveColor;
        public readonly VisualizationColor SpecularColor;
        public readonly double Shininess;
        public readonly double Transparency;
        public readonly bool IsSmooth;

        public VisualizationX3DMaterial(double ambientIntensity, VisualizationColor diffuseColor, VisualizationColor emissiveColor,
            VisualizationColor specularColor, double shininess, double transparency, bool isSmooth)
        {
            AmbientIntensity = ambientIntensity;
            DiffuseColor = diffuseColor;
            EmissiveColor = emissiveColor;
            SpecularColor = specularColor;
            Shininess = shininess;
            Transparency = transparency;
            IsSmooth = isSmooth;
        }
    }
}
