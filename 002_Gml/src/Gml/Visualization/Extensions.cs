/*
 * Maps a GML texture wrap mode to the visualization wrap mode.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml.Visualization
{
    public static class Extensions
    {
        /// <summary>
        /// Only clamp becomes Clamp; none, wrap, mirror, border and any other value become Repeat,
        /// so mirrored or bordered textures are drawn repeated.
        /// </summary>
        public static VisualizationTextureWrapMode ToVisualizationTextureWrapMode(this Gml.WrapMode wrapModeType)
        {
            switch (wrapModeType)
            {
                case WrapMode.none:
                    return VisualizationTextureWrapMode.Repeat;
                case WrapMode.wrap:
                    return VisualizationTextureWrapMode.Repeat;
                case WrapMode.mirror:
                    return VisualizationTextureWrapMode.Repeat;
                case WrapMode.clamp:
                    return VisualizationTextureWrapMode.Clamp;
                case WrapMode.border:
                    return VisualizationTextureWrapMode.Repeat;
                default:
                    return VisualizationTextureWrapMode.Repeat;
            }
        }
    }
}
