/*
 * Holds an identified, ordered vertex list and returns a copy with coincident vertices removed,
 * leaving the stored list unchanged.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using System.Collections.Generic;

namespace Gml.Visualization
{
    public class Primitive
    {
        public string ID = string.Empty;
        public List<VisualizationVertex> Vertices = new List<VisualizationVertex>();

        public List<VisualizationVertex> GetOptimizedVertices()
        {
            const double minimumDistance = 1e-26;

            var returnVertices = new List<VisualizationVertex>(Vertices);
            // Drops each vertex lying within the threshold of the one kept before it; i-- compares
            // the same vertex with its new neighbour, so a run A, A, A collapses to one A.
            for (int i = 0; i < returnVertices.Count - 1; i++)
            {
                var sqrDistance = returnVertices[i].Position.SqrDistanceTo(returnVertices[i + 1].Position);
                if (sqrDistance < minimumDistance)
                {
                    returnVertices.RemoveAt(i + 1);
                    i--;
                }
            }

            // Then removes trailing vertices equal to the first, such as a repeated closing point,
            // stopping at one vertex; this pass compares plain distance, not squared.
            while (returnVertices.Count >= 2 && returnVertices[0].Position.DistanceTo(returnVertices[returnVertices.Count - 1].Position) < minimumDistance)
            {
                returnVertices.RemoveAt(returnVertices.Count - 1);
            }

            return returnVertices;
        }
    }
}
