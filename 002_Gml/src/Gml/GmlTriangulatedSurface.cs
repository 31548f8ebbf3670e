/*
 * Surface built from triangle patches. The patches are registered with Ignore, so the generic
 * property passes skip them and this class handles them itself. It grows the bounding box from
 * every exterior ring point after transformation. On visualization, it fills the inherited Model
 * with one primitive and one triangle per patch, then adds a model instance to the node.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using Gml.Visualization;
using System;
using System.Linq;
namespace Gml
{
    public class TriangulatedSurface:AbstractSurface
    {
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Triangle> TrianglePatches;
        public TriangulatedSurface(IGmlDocument ownerDocument):base(ownerDocument,GeometryBasic0d1dSchemaUtility.NameSpace)
        {
            // Ignore keeps the base from visiting patches in the bounding box, vertex count and
            // visualization passes, while they are still read and written as a normal property.
            var tt = new MultipleSingleInnerClassNodePropertyNodeProperty<Triangle>(this.OwnerDocument, this.GmlNameSpace, "trianglePatches", VisualizationBehaviour.Ignore) { SerializeUnderOneRoot=true};
            TrianglePatches = tt;
            DefineProperty(tt);
        }

        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
            foreach(var triangle in this.TrianglePatches.Elements)
            {
               
                // Patches without a triangle or without an exterior ring are skipped.
                if (triangle.Element!=null && triangle.Element.Exterior.Element!=null)
                {
                    for (int i = 0; i < triangle.Element.Exterior.Element.Points.Elements.Count; i++)
                    {
                        Point3D pos = triangle.Element.Exterior.Element.Points.Elements[i].Element.Pos.Value;
                        // Points are transformed before comparison, and the first point seen sets
                        // both corners while they are empty. For example, starting empty with the
                        // identity matrix, points (0,0,0) and (2,1,0) leave southWest (0,0,0) and
                        // northEast (2,1,0).
                        transformationMatrix.MultiplyPoint(ref pos);

                        if (!southWest.HasValue)
                        {
                            southWest = pos;
                        }
                        else
                        {
                            southWest = Point3D.Min(southWest.Value, pos);
                        }


                        if (!northEast.HasValue)
                        {
                            northEast = pos;
                        }
                        else
                        {
                            northEast = Point3D.Max(northEast.Value, pos);
                        }
                    }
                }
            }
            base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
        }

        protected override void OnAddToVisualizationTree(CityGmlParser.Standards.OGC.FirstVersion.Visualization.VisualizationNode node, CityGmlParser.Standards.OGC.FirstVersion.Visualization.VisualizationNode trueTypeNode, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            base.OnAddToVisualizationTree(node, trueTypeNode, transformationMatrix, significantType, lod);
            // Geometry is appended only when Model.Marker differs from the visualization
            // document's Marker; otherwise the existing model contents are left as they are.
            if (Model.Marker != trueTypeNode.Document.Marker)
            {
                foreach (var triangle in this.TrianglePatches.Elements)
                {

                    if (triangle.Element != null && triangle.Element.Exterior.Element != null)
                    {
                        Primitive primitive = new Primitive();
                        primitive.ID = triangle.Element.Exterior.Element.Id.Value;
                        Model.Primitives.Add(primitive);
                        // Triangle indices are offsets into Model.Vertices, so the vertex count
                        // before this ring is added is its base index.
                        int vertexPrefix = Model.Vertices.Count;
                        for (int i = 0; i < triangle.Element.Exterior.Element.Points.Elements.Count; i++)
                        {

                            // Vertices keep their untransformed positions and a zero texture
                            // coordinate; the matrix is applied through the model instance
                            // instead.
                            var p = new CityGmlParser.Standards.OGC.FirstVersion.Visualization.VisualizationVertex(triangle.Element.Exterior.Element.Points.Elements[i].Element.Pos.Value, Point2D.Zero, i);
                            Model.Vertices.Add(p);
                            primitive.Vertices.Add(p);
                        }
                        // One triangle is recorded per patch, from the ring's first three vertices
                        // in the order 2, 1, 0; with vertexPrefix 6 the indices are 8, 7, 6.
                        Model.Triangles.Add(vertexPrefix + 2);
                        Model.Triangles.Add(vertexPrefix + 1);
                        Model.Triangles.Add(vertexPrefix + 0);
                    }
                }
            }
            // A model instance with this call's matrix is added every time, whether or not the
            // model was filled on this call.
            trueTypeNode.VisualizationSurfaceNodes.Add(new CityGmlParser.Standards.OGC.FirstVersion.Visualization.VisualizationModelInstance(Model, transformationMatrix));
        }
    }
}
