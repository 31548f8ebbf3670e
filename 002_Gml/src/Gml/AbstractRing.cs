/*
 * Point list shared by ring geometries, filled from pointProperty, pos, posList or coordinates
 * elements. Helpers turn it into a cleaned vertex list, widen a bounding box and count vertices,
 * and Polygon triangulates from the cleaned list.
 */
using System.Collections.Generic;
using Gml.Visualization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractRing:AbstractGeometry
	{
		public readonly PointListProperty Points;

		public AbstractRing(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace)
		{
			this.Points = new PointListProperty(this.OwnerDocument, this.GmlNameSpace, "pointProperty");
			this.DefineProperty(Points);
			this.AddToNamePropertyMaps(Points, "pos", "gml:pos");
			this.AddToNamePropertyMaps(Points, "posList", "gml:posList");
			this.AddToNamePropertyMaps(Points, "coordinates", "gml:coordinates");//deprecated
		}

		/// <summary>
		/// Copies every point with its original index, drops consecutive near-duplicates, then
		/// drops trailing points that coincide with the first. For A,B,B,C,A the result is A,B,C
		/// with indices 0,1,3.
		/// </summary>
		public List<VisualizationVertex> GetOptimizedVertices()
		{
			double Epsilon = .00000000000000000000000001;
			List<VisualizationVertex> vertices = new List<VisualizationVertex>();
			for (int i = 0; i < this.Points.Elements.Count; i++)
			{
				vertices.Add(new VisualizationVertex(this.Points.Elements[i].Element.Pos.Value, Point2D.Zero, i));
			}
			for (int i = 0; i < vertices.Count - 1; i++)
			{
				double sqrDistance = vertices[i].Position.SqrDistanceTo(vertices[i + 1].Position);
				if (sqrDistance < Epsilon)
				{
					vertices.RemoveAt(i + 1);
					// Steps back so the same vertex is compared again with its new neighbour after
					// a removal.
					i--;
				}
			}

			// Removes the closing point that repeats the first one; the loop stops once a single
			// vertex is left.
			while(vertices.Count>=2 && vertices[0].Position.DistanceTo(vertices[vertices.Count-1].Position)<Epsilon)
			{
				vertices.RemoveAt(vertices.Count - 1);
			}
			return vertices;
		}

		/// <summary>
		/// Grows the box component-wise with each transformed point; a null corner means no point
		/// has been seen yet.
		/// </summary>
		public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
		{
			foreach (SingleInnerClassNodeProperty<Point> point in this.Points.Elements)
			{
				Point3D vertex = point.Element.Pos.Value;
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
			base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
		}
		/// <summary>
		/// Counts the raw points, including any repeated closing point, not the optimized list.
		/// </summary>
		public override void CalculateVertexCount(LodMask lod, ref int? vertexCount)
		{
			if (vertexCount != null)
			{
				vertexCount += this.Points.Elements.Count;
			}
			else
			{
				vertexCount = this.Points.Elements.Count;
			}
			base.CalculateVertexCount(lod, ref vertexCount);
		}
	}
}
