/*
 * The tests call the client operation classes directly against the server that StubServer starts.
 * They cover lookups answered from the seeded district and parcel tables, round trips of users,
 * projects and logs, polygon geometry services, and filling the code lists from the server. Square
 * builds the axis-aligned polygons that the geometry tests use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.List;
using UI.Validation.SYDAVEL.RestAPIElements;
using UI.Validation.SYDAVEL.RestAPIElements.GetOperations;
using Xunit;

namespace Kadastro3D.Tests
{
	public class ServerTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this runs before every test. StubServer's
		/// Lazy starts the server only on the first call, and later calls only set the client URLs
		/// again.
		/// </summary>
		public ServerTests()
		{
			StubServer.Start();
		}

		private static GMLPolygon Square(string id, double x, double y, double size)
		{
			// The ring has five corners, with the last repeating the first to close it. For
			// example, Square("A", 10, 10, 20) spans 10 to 30 on both axes.
			double[][] corners = { new[] { x, y }, new[] { x + size, y }, new[] { x + size, y + size }, new[] { x, y + size }, new[] { x, y } };
			return new GMLPolygon { polyid = id, EPSG = 5254, coordinates = corners.Select(c => new Coordinate { x = c[0], y = c[1] }) };
		}

		[Fact]
		public void TakbisLookUpsAnswerFromTheDistrictAndParcelTables()
		{
			Assert.True(ArchitecturalOperations.CheckTakbisPropertyIdentityNumber("1001"));
			Assert.True(ArchitecturalOperations.CheckPropertyIDFileDocument("1001", "M-1001.gml", "77"));
			Assert.False(ArchitecturalOperations.CheckPropertyIDISnumber("1001", "4"));
			Assert.True(PhotogrammetricOperations.CheckPropertyIDParcelNo("2002", "13"));
			Assert.False(PhotogrammetricOperations.CheckPropertyIDBlockNo("2002", "102"));
		}

		[Fact]
		public void UserProjectAndLogSessionComesBack()
		{
			int user = UserOperations.AddOrGetUser("12345678901", "Ayşe Yılmaz", "S-1");
			Assert.Equal(user, UserOperations.AddOrGetUser("12345678901", "Ayşe Yılmaz", "S-1"));
			// The same identity number with a different name gives -1 instead of an id.
			Assert.Equal(-1, UserOperations.AddOrGetUser("12345678901", "Ali Kaya", "S-1"));
			int project = PostMethods.AddProject(new Project { userid = user, projectname = "Ada 101", firmname = "Firma", ihaleno = "2024-7" });
			Assert.Equal("2024-7", ProjectOperations.GetProjectIDListGivenUser(user).Single(p => p.projectid == project).ihaleno);
			PostMethods.PostLogEntry(new List<LogEntry> { new LogEntry { FileName = "M-1001.gml", LogType = 1, ObjectId = "MB_1", Message = "LK_NotFound" } });
			Assert.Equal("MB_1", LogOperations.GetLogEntriesGivenProjectID(project).Single().ObjectId);
		}

		[Fact]
		public void GeometryServicesWorkOnTheHeldPolygons()
		{
			Assert.True(PostMethods.InsertBuilding(Square("MB_A", 10, 10, 20), out string[] ids));
			// MB_B spans 20 to 40, so it overlaps the stored MB_A (10 to 30). The insert fails,
			// and ids lists MB_A.
			Assert.False(PostMethods.InsertBuilding(Square("MB_B", 20, 20, 20), out ids));
			Assert.Equal(new[] { "MB_A" }, ids);
			// C spans x 30 to 40, so it shares the edge x = 30 with A: the two touch, but C is not
			// contained in A.
			Assert.True(PostMethods.Touches(Square("A", 10, 10, 20), Square("C", 30, 10, 10)));
			Assert.False(PostMethods.Contains(Square("A", 10, 10, 20), Square("C", 30, 10, 10)));
			// D spans x 90 to 110 and y 10 to 30. In the sample data it meets parcels 12 and 13
			// and neighbourhood 501, while E at 500 meets no neighbourhood.
			Assert.True(PostMethods.IntersectParcel(Square("D", 90, 10, 20), out string[] blocks, out string[] parcels));
			Assert.Equal(new[] { "12", "13" }, parcels);
			Assert.True(PostMethods.IntersectNeighbourhood(Square("D", 90, 10, 20), out int[] neighbourhoods));
			Assert.Equal(new[] { 501 }, neighbourhoods);
			Assert.False(PostMethods.IntersectNeighbourhood(Square("E", 500, 500, 10), out neighbourhoods));
		}

		[Fact]
		public void CodeListContainerFillsAllFourteenLists()
		{
			CodeListContainer.Collect();
			// Reflection finds every AbstractCodeList subclass in its assembly. Each subclass must
			// have a static Values field holding a List<long>, and Collect must have filled it.
			Type[] lists = typeof(AbstractCodeList).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AbstractCodeList))).ToArray();
			Assert.Equal(14, lists.Length);
			Assert.All(lists, t => Assert.NotEmpty((List<long>)t.GetField("Values").GetValue(null)));
			Assert.Contains(1005L, BuildingGeometry.Values);
			Assert.Equal("Dış Kapı", DoorUsage.Members.Single(m => m.Code == 1002).Description);
		}
	}
}
