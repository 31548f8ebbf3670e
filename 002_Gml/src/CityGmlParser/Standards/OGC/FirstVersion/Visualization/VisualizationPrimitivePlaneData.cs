using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// The plane of a ring: a point of it and two orthonormal axes in it, (XAxis, YAxis, normal) right-handed,
    /// so that the ring keeps its turning sense in plane coordinates.
    /// </summary>
    public class VisualizationPrimitivePlaneData
    {
        public Point3D Origin;
        public Point3D XAxis;
        public Point3D YAxis;

        public void Construct(List<VisualizationVertex> vertices)
        {
            Origin = vertices[0].Position;
            Point3D normal = Point3D.Zero;
            for (int i = 1; i < vertices.Count - 1; i++)
            {
                normal += Point3D.Cross(vertices[i].Position - Origin, vertices[i + 1].Position - Origin);
            }
            normal = normal.Normalized;
            XAxis = normal.AnyPerpendicular.Normalized;
            YAxis = Point3D.Cross(normal, XAxis);
        }
    }
}
