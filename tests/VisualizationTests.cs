/*
 * The tests load F-sample.gml, build its visualization tree for all LODs, and check the node ids
 * in tree order and the areas of the triangulated surfaces. Walk flattens the tree, Id reads a
 * node's English "Id" entry, Model takes the single surface model of a node, and Area sums the
 * model's triangle areas.
 */
using System.Collections.Generic;
using System.Linq;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using Gml.Visualization;
using Xunit;

namespace Kadastro3D.Tests
{
	public class VisualizationTests
	{
		// The host's part: load an F- file and build its visualization tree.
		static VisualizationNode Tree()
		{
			var info = new GmlDeserializationInformation();
			var doc = new CityGmlDocument(true);
			doc.LoadFromDocument(XmlDeserializationInformation.Load(ProgramRun.Data("Visualization/F-sample.gml"), info), info);
			var visualization = new VisualizationDocument("F-sample", ".");
			doc.AddToVisualizationTree(visualization.Root, LodMask.All);
			return visualization.Root;
		}

		static IEnumerable<VisualizationNode> Walk(VisualizationNode node)
		{
			// Walk yields each node before its children, which sets the order the ids are compared
			// in.
			return new[] { node }.Concat(node.Children.SelectMany(Walk));
		}

		static string Id(VisualizationNode node)
		{
			// Nodes without an "Id" entry give null, and the tree test filters those out.
			return node.Informations.Where(i => i.Key[Language.English] == "Id").Select(i => i.Value[Language.English]).SingleOrDefault();
		}

		static SurfaceModel Model(VisualizationNode root, string id)
		{
			return (SurfaceModel)Walk(root).Single(n => Id(n) == id).VisualizationSurfaceNodes.Single().Model;
		}

		static double Area(SurfaceModel model)
		{
			// Triangles holds vertex indices, three per triangle, so p has three positions for
			// each triangle.
			var p = model.Triangles.Select(t => model.Vertices[t].Position).ToList();
			// Each triangle's area is half the length of the cross product of two of its edges.
			return Enumerable.Range(0, p.Count / 3).Sum(t => Point3D.Cross(p[3 * t + 1] - p[3 * t], p[3 * t + 2] - p[3 * t]).DistanceTo(Point3D.Zero) / 2);
		}

		[Fact]
		public void TreeOfAnFFileCarriesTheIdsAndTheTriangulatedSurfaces()
		{
			var root = Tree();
			Assert.Equal(new[] { "FB_1", "Wall_FB_1", "Polygon_Wall_FB_1", "Roof_FB_1", "Polygon_Roof_FB_1" }, Walk(root).Select(Id).Where(id => id != null));
			var wall = Model(root, "Polygon_Wall_FB_1");
			// TriangleCount counts indices, so dividing by 3 gives the 2 triangles of the 10 × 3
			// wall.
			Assert.Equal(2, wall.TriangleCount / 3);
			Assert.Equal(10.0 * 3.0, Area(wall), 9);
		}

		[Fact]
		public void PolygonWithAnInteriorRingIsTriangulatedAroundTheHole()
		{
			// The 10 × 10 roof with a 3 × 3 hole should have an area of 100 − 9 = 91, checked to 9
			// decimals.
			Assert.Equal(10.0 * 10.0 - 3.0 * 3.0, Area(Model(Tree(), "Polygon_Roof_FB_1")), 9);
		}
	}
}
