/*
 * Holds one mesh for display: vertices, a flat list of vertex indices, primitives, a material and
 * a marker. Clear resets it to empty with the standard material. ExtendBoundaries grows a running
 * box, the two AddToMeshSystem overloads append a transformed copy to shared lists with indices
 * moved to match, and GetBoundingBox measures the mesh relative to a given origin.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using System.Collections.Generic;

namespace Gml.Visualization
{
    public class SurfaceModel : IVisualizationModel
    {
        public SurfaceModel()
        {
            // Clear(null) sets the standard material and an empty marker at construction.
            Clear(null);
        }

        public VisualizationMarker Marker; 
        public VisualizationMaterial Material { get; set; }
        public List<VisualizationVertex> Vertices = new List<VisualizationVertex>();
        public List<Primitive> Primitives = new List<Primitive>();
        public List<int> Triangles = new List<int>();
        public int VertexCount { get { return Vertices.Count; } }
        /// <summary>
        /// Returns the length of the Triangles index list.
        /// </summary>
        public int TriangleCount { get { return Triangles.Count; } }

        public void Clear(VisualizationMarker marker)
        { 
            Vertices.Clear(); 
            Material = VisualizationStandardMaterial.Instance;
            Primitives.Clear();
            Triangles.Clear();
            Marker = marker;
        }

        /// <summary>
        /// Widens southWest and northEast by every transformed vertex; only southWest is tested, so
        /// both must be null (the first vertex then starts the box) or both set. With no vertices
        /// they stay as given.
        /// </summary>
        public void ExtendBoundaries(Matrix3D transformationMatrix, ref Point3D? southWest, ref Point3D? northEast)
        {
            foreach (VisualizationVertex vertex in Vertices)
            {
                Point3D transformedPosition = vertex.Position;
                transformationMatrix.MultiplyPoint(ref transformedPosition);
                if (southWest != null)
                {
                    southWest = Point3D.Min(southWest.Value, transformedPosition);
                    northEast = Point3D.Max(northEast.Value, transformedPosition);
                }
                else
                {
                    southWest = transformedPosition;
                    northEast = transformedPosition;
                }
            }
        }

        public void AddToMeshSystem(Matrix3D transformationMatrix, List<VisualizationVertex> targetVertexList, List<int> targetTriangleList)
        {
            // Triangle indices are local to this model, so each is offset by the target's earlier
            // vertex count; e.g. with 10 vertices already present, local index 2 becomes 12.
            int firstVertexIndex = targetVertexList.Count;
            foreach (VisualizationVertex vertex in Vertices)
            {
                targetVertexList.Add(transformationMatrix * vertex);
            }
            for (int i = 0; i < Triangles.Count; i++)
            {
                targetTriangleList.Add(firstVertexIndex + Triangles[i]);
            }
        }

        /// <summary>
        /// Appends positions only, shifted so worldSpaceSouthWest becomes the origin, with indices
        /// offset as in the other overload.
        /// </summary>
        public void AddToMeshSystem(Matrix3D transformationMatrix, List<Point3D> targetVertexList, List<int> targetTriangleList, Point3D worldSpaceSouthWest)
        {
            int firstVertexIndex = targetVertexList.Count;
            foreach (VisualizationVertex vertex in Vertices)
            {
                Point3D transformedPosition = vertex.Position;
                transformationMatrix.MultiplyPoint(ref transformedPosition);
                targetVertexList.Add(transformedPosition - worldSpaceSouthWest);
            }
            for (int i = 0; i < Triangles.Count; i++)
            {
                targetTriangleList.Add(firstVertexIndex + Triangles[i]);
            }
        }

        /// <summary>
        /// Returns null for a model with no vertices; otherwise the first transformed, shifted
        /// vertex seeds both corners and the rest widen them.
        /// </summary>
        public Box3D? GetBoundingBox(Matrix3D transformationMatrix, Point3D worldSpaceSouthWest)
        {
            if (Vertices.Count > 0)
            {
                Point3D vector = Vertices[0].Position;
                transformationMatrix.MultiplyPoint(ref vector);
                vector = vector - worldSpaceSouthWest;

                var min = vector;
                var max = vector;

                for (int i = 1; i < Vertices.Count; i++)
                {
                    vector = Vertices[i].Position;
                    transformationMatrix.MultiplyPoint(ref vector);
                    vector = vector - worldSpaceSouthWest;

                    min = Point3D.Min(min, vector);
                    max = Point3D.Max(max, vector);
                }

                return new Box3D(min, max);
            }

            return null;
        }
    }
}
