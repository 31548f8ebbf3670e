/*
 * A vertex with a position, texture coordinates and an index.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    public class VisualizationVertex
    {
        public Point3D Position;
        public Point2D UV;
        public int Index;

        public VisualizationVertex(Point3D position, Point2D uv, int index)
        {
            this.Position = position;
            this.UV = uv;
            this.Index = index;
        }

        /// <summary>
        /// Transforms only the position, as a point through MultiplyPoint, and returns a new vertex
        /// with the same UV and index.
        /// </summary>
        public static VisualizationVertex operator *(Matrix3D matrix, VisualizationVertex vertex)
        {
            Point3D position = vertex.Position;
            matrix.MultiplyPoint(ref position);
            return new VisualizationVertex(position, vertex.UV, vertex.Index);
        }
    }
}
