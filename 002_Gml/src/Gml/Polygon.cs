/*
 * Polygon surface that reads one exterior ring and any interior rings, takes its bounds from the
 * exterior, and triangulates itself into the shared SurfaceModel when added to the visualization
 * tree. The exterior's cleaned vertices define a plane onto which every ring is projected. Each
 * ring goes to the triangulator as a closed loop of segments, and each interior is marked as a
 * hole at its projected centroid. The result is cached on the model per document marker, and every
 * call adds an instance of that model with the caller's transformation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;
using CityGmlParser.External.Library.CG.TriangleNet.Core;
using CityGmlParser.External.Library.CG.TriangleNet.Core.Data;
using CityGmlParser.External.Library.CG.TriangleNet.Core.Geometry;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;

namespace Gml
{
    public sealed class Polygon : AbstractSurface
    {
        #region Properties
        public readonly SingleInnerClassNodeProperty<AbstractRing> Exterior;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractRing> Interiors;
        #endregion
        //-------------------------------------------------------------------------

		public Polygon(IGmlDocument ownerDocument)
			: base(ownerDocument, GeometryBasic0d1dSchemaUtility.NameSpace)
        {
			// The rings are registered with Ignore; the polygon reads them directly in
			// OnAddToVisualizationTree instead.
			this.DefineProperty(this.Exterior = new SingleInnerClassNodeProperty<AbstractRing>(this.OwnerDocument, this.GmlNameSpace, "exterior", VisualizationBehaviour.Ignore));
			this.DefineProperty(this.Interiors = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractRing>(this.OwnerDocument, this.GmlNameSpace, "interior", VisualizationBehaviour.Ignore));
			// Legacy outerBoundaryIs and innerBoundaryIs elements feed the same two properties.
			this.AddToNamePropertyMaps(Exterior, "outerBoundaryIs", "gml:outerBoundaryIs");//deprecated
			this.AddToNamePropertyMaps(Interiors, "innerBoundaryIs", "gml:innerBoundaryIs");//deprecated
        }

		/// <summary>
		/// Only the exterior's points widen the box, after transformation; interior rings are not
		/// visited.
		/// </summary>
		public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
		{
			if (this.Exterior.Element != null)
			{
				for (int i = 0; i < this.Exterior.Element.Points.Elements.Count; i++)
				{
					Point3D vertex = this.Exterior.Element.Points.Elements[i].Element.Pos.Value;
					transformationMatrix.MultiplyPoint(ref vertex);
					if (southWest == null)
					{
						southWest = vertex;
					}
					else
					{
						southWest = Point3D.Min(southWest.Value, vertex);
					}


					if (northEast == null)
					{
						northEast = vertex;
					}
					else
					{
						northEast = Point3D.Max(northEast.Value, vertex);
					}
				}
			}
			base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
		}
		protected override void OnAddToVisualizationTree(VisualizationNode node, VisualizationNode trueTypeNode, Matrix3D transformationMatrix, Type significantType, LodMask lod)
		{
			base.OnAddToVisualizationTree(node, trueTypeNode,transformationMatrix,significantType, lod);
			if (this.Exterior.Element != null)
			{
				// Rebuilds only when the model's Marker differs from the document's Marker;
				// otherwise the triangles built earlier are reused.
				if (Model.Marker != trueTypeNode.Document.Marker)
				{
					this.Model.Clear(trueTypeNode.Document.Marker);
					VisualizationPrimitivePlaneData visualizationPrimitivePlaneData = new VisualizationPrimitivePlaneData();
					List<VisualizationVertex> vertices = this.Exterior.Element.GetOptimizedVertices();
					// The plane comes from the exterior alone, so interior rings are projected
					// onto the exterior's plane.
					visualizationPrimitivePlaneData.Construct(vertices);
					InputGeometry inputGeometry = new InputGeometry();
					Mesh mesh = new Mesh();
					Primitive primitive = new Primitive();
					primitive.ID = this.Exterior.Element.Id.Value;
					this.Model.Primitives.Add(primitive);
					// Index of the first point of the current ring within the combined point list,
					// which the segment endpoints must include.
					int vertexOffset = 0;
					for (int i = 0; i < vertices.Count; i++)
					{
						VisualizationVertex vertex = vertices[i];
						Point2D point = new Point2D(Point3D.Dot(visualizationPrimitivePlaneData.XAxis, vertex.Position - visualizationPrimitivePlaneData.Origin),
							Point3D.Dot(visualizationPrimitivePlaneData.YAxis, vertex.Position - visualizationPrimitivePlaneData.Origin));
						inputGeometry.AddPoint(point.X, point.Y);
						// Closes the loop: with 4 exterior vertices the segments are
						// (0,1),(1,2),(2,3),(3,0).
						inputGeometry.AddSegment(vertexOffset + i, vertexOffset + ((i + 1) % vertices.Count));
						this.Model.Vertices.Add(vertex);
						primitive.Vertices.Add(vertex);
					}
					// The next ring starts after the exterior, so a 3-vertex interior after a
					// 4-vertex exterior gives the segments (4,5),(5,6),(6,4).
					vertexOffset += vertices.Count;
					foreach (var Interior in this.Interiors.Elements)
					{
						if (Interior.Element != null)
						{
							vertices = Interior.Element.GetOptimizedVertices();
							if (vertices.Count > 0)
							{
								Point2D barycenter = Point2D.Zero;
								primitive = new Primitive();
								primitive.ID = Interior.Element.Id.Value;
								this.Model.Primitives.Add(primitive);
								for (int i = 0; i < vertices.Count; i++)
								{
									VisualizationVertex vertex = vertices[i];
									Point2D point = new Point2D(Point3D.Dot(visualizationPrimitivePlaneData.XAxis, vertex.Position - visualizationPrimitivePlaneData.Origin),
										Point3D.Dot(visualizationPrimitivePlaneData.YAxis, vertex.Position - visualizationPrimitivePlaneData.Origin));
									inputGeometry.AddSegment(vertexOffset + i, vertexOffset + ((i + 1) % vertices.Count));
									inputGeometry.AddPoint(point.X, point.Y);
									this.Model.Vertices.Add(vertex);
									primitive.Vertices.Add(vertex);
									barycenter += point;
								}
								// The mean of the projected ring points becomes the hole marker; a
								// square hole at (1,1),(3,1),(3,3),(1,3) gives (2,2).
								barycenter /= (double)vertices.Count;
								inputGeometry.AddHole(barycenter.X, barycenter.Y);
								vertexOffset += vertices.Count;
							}
						}
					}

					try
					{
						mesh.behavior.Convex = false;
						// Hole handling is switched off when no interior produced a marker.
						mesh.behavior.NoHoles = inputGeometry.holes.Count == 0;
						mesh.behavior.Algorithm = TriangulationAlgorithm.Incremental;
						mesh.behavior.ConformingDelaunay = true;
						mesh.Triangulate(inputGeometry);
						// Each triangle's corners are stored as P2, P1, P0, the reverse of the
						// order the triangulator reports.
						foreach (CityGmlParser.External.Library.CG.TriangleNet.Core.Data.Triangle triangle in mesh.Triangles)
						{
							this.Model.Triangles.Add(triangle.P2);
							this.Model.Triangles.Add(triangle.P1);
							this.Model.Triangles.Add(triangle.P0);
						}
					}
					catch (Exception e)
					{
						// A failed triangulation is only logged, with the document and node names.
						// The model keeps its vertices and primitives, and the surface is still
						// registered below.
						Console.WriteLine(e.Message);
						Console.WriteLine(trueTypeNode.Document.Name + "." + trueTypeNode.Name);
					}
				}
			}
			// Runs even without an exterior; each call adds an instance that pairs the shared
			// model with this call's transformation.
			trueTypeNode.VisualizationSurfaceNodes.Add(new VisualizationModelInstance(this.Model, transformationMatrix));
		}
	}
}
