/*
 * Loads CityGML files into a CityGmlDocument and checks the object tree, the warnings and the XML
 * that the document writes back. Load first parses the file through
 * XmlDeserializationInformation.Load and then fills a new CityGmlDocument, with one
 * GmlDeserializationInformation passed to both steps, so a test reads its warnings after Load
 * returns. Save gives SaveToDocument an XmlDocument that holds only a declaration. Several tests
 * write an edited copy of the sample into the temp folder, load it, delete it and then assert. The
 * round-trip test chains Load, Save, Load and Save and compares both object lists and both texts.
 */
using System.IO;
using System.Linq;
using System.Xml;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using Xunit;

namespace Kadastro3D.Tests
{
	public class GmlDocumentTests
	{
		/// <summary>
		/// Every test except the relief test starts from this sample, either loading it directly or
		/// editing its text.
		/// </summary>
		static string Sample()
		{
			return ProgramRun.Data("Gml/M-sample.gml");
		}

		// The load of 001_UI (CityModelExtractionCandidate).
		static CityGmlDocument Load(string path, GmlDeserializationInformation info)
		{
			XmlDocument x = XmlDeserializationInformation.Load(path, info);
			var doc = new CityGmlDocument(true);
			doc.LoadFromDocument(x, info);
			return doc;
		}

		static XmlDocument Save(CityGmlDocument doc)
		{
			var saved = new XmlDocument();
			// The declaration is added before SaveToDocument writes. Both saves in the round-trip
			// test go through here, so their OuterXml texts start the same way.
			saved.AppendChild(saved.CreateXmlDeclaration("1.0", "UTF-8", null));
			doc.SaveToDocument(saved);
			return saved;
		}

		[Fact]
		public void LoadsSydavelFile()
		{
			var info = new GmlDeserializationInformation();
			// Single makes the test fail if the sample yields no CityModel or more than one.
			var model = Load(Sample(), info).FindDocumentObjectsOfType<CityModel>().Single();
			Assert.Empty(info.DeserializeWarnings);
			var members = model.CityObjectMembers.Elements.Select(e => (AbstractCityObject)e.Element).ToList();
			// The ids are compared as a sequence, so member order must also survive loading.
			Assert.Equal(new[] { "MB_1", "MBG_1", "K_1", "BB_1" }, members.Select(m => m.Id.Value));
			var building = (Building)members[0];
			Assert.Equal("118230041", building.StringAttributes.Values.Single(a => a.Name == "takbisPropertyIdentityNumber").Value);
			Assert.Equal(2.8, building.DoubleAttributes.Values.Single().Value);
			// Assert.Same requires the group's member to resolve to the same object instance as
			// the fourth city object member.
			Assert.Same(members[3], ((CityObjectGroup)members[2]).GroupMembers.Elements.Single().Element);
			var solid = (Solid)building.InteriorRooms.Elements.Single().Element.Lod4Solid.Element;
			Assert.Equal("EPSG:5254", solid.SrsName.Value);
			var floor = (Polygon)((CompositeSurface)solid.Exterior.Element).SurfaceMembers.Elements[0].Element;
			var p = ((LinearRing)floor.Exterior.Element).Points.Elements[1].Element.Pos.Value;
			// The second tuple of the floor's posList, as the coordinates test writes it, is
			// 544600.00 4402304.00 790.00. This test expects Y to be 790 and Z to be 4402304,
			// which are the third and second numbers of that tuple.
			Assert.Equal(new[] { 544600.0, 790.0, 4402304.0 }, new[] { p.X, p.Y, p.Z });
		}

		[Fact]
		public void UnknownElementIsWarnedWithItsLine()
		{
			string path = Path.Combine(Path.GetTempPath(), "M-unknown.gml");
			// An empty bldg:roomCount is inserted before interiorRoom with the same tab
			// indentation. The Line:29 Column:5 in the expected warning is its position in the
			// edited copy, not in the sample.
			File.WriteAllText(path, File.ReadAllText(Sample()).Replace("\t\t\t<bldg:interiorRoom>", "\t\t\t<bldg:roomCount/>\n\t\t\t<bldg:interiorRoom>"));
			var info = new GmlDeserializationInformation();
			Load(path, info);
			// The copy is removed before the assertion, so a failing assert does not leave it
			// behind.
			File.Delete(path);
			Assert.Equal("Unknown Node: bldg:roomCount [Line:29 Column:5]", info.DeserializeWarnings.Single()[Language.English]);
		}

		[Fact]
		public void CoordinatesListKeepsItsLastTuple()
		{
			string path = Path.Combine(Path.GetTempPath(), "M-coordinates.gml");
			// The five 3D tuples of the posList become five 2D tuples in gml:coordinates. Commas
			// separate the values inside a tuple and spaces separate the tuples.
			File.WriteAllText(path, File.ReadAllText(Sample()).Replace("<gml:posList srsDimension=\"3\">544600.00 4402300.00 790.00 544600.00 4402304.00 790.00 544605.00 4402304.00 790.00 544605.00 4402300.00 790.00 544600.00 4402300.00 790.00</gml:posList>",
				"<gml:coordinates>544600,4402300 544600,4402304 544605,4402304 544605,4402300 544600,4402300</gml:coordinates>"));
			var building = Load(path, new GmlDeserializationInformation()).FindDocumentObjectsOfType<Building>().Single();
			File.Delete(path);
			var solid = (Solid)building.InteriorRooms.Elements.Single().Element.Lod4Solid.Element;
			var floor = (Polygon)((CompositeSurface)solid.Exterior.Element).SurfaceMembers.Elements[0].Element;
			// A count of 5 means the closing tuple, which repeats the first, is kept as its own
			// point.
			Assert.Equal(5, ((LinearRing)floor.Exterior.Element).Points.Elements.Count);
		}

		[Fact]
		public void SavedReliefKeepsItsLodNumber()
		{
			string saved = Save(Load(ProgramRun.Data("GmlRules/reliefs.gml"), new GmlDeserializationInformation())).OuterXml;
			// The relief's level of detail must be written as the number inside dem:lod, and no
			// "Lod1" text may appear anywhere in the output.
			Assert.Contains("<dem:lod>1</dem:lod>", saved);
			Assert.DoesNotContain("Lod1", saved);
		}

		[Fact]
		public void SavedAddressKeepsTheCoreNamespace()
		{
			string path = Path.Combine(Path.GetTempPath(), "M-address.gml");
			// The inserted address holds an xAL block that declares its own namespace on
			// AddressDetails.
			File.WriteAllText(path, File.ReadAllText(Sample()).Replace("\t\t\t<bldg:interiorRoom>", "\t\t\t<bldg:address><core:Address><core:xalAddress><xAL:AddressDetails xmlns:xAL=\"urn:oasis:names:tc:ciq:xsdschema:xAL:2.0\"><xAL:Country><xAL:CountryName>Türkiye</xAL:CountryName></xAL:Country></xAL:AddressDetails></core:xalAddress></core:Address></bldg:address>\n\t\t\t<bldg:interiorRoom>"));
			XmlDocument saved = Save(Load(path, new GmlDeserializationInformation()));
			File.Delete(path);
			// Exactly one xalAddress may exist in the CityGML 2.0 core namespace, so it must keep
			// that namespace and must not be written twice.
			Assert.Equal(1, saved.GetElementsByTagName("xalAddress", "http://www.opengis.net/citygml/2.0").Count);
		}

		[Fact]
		public void SavedFileLoadsBackTheSameObjects()
		{
			var doc = Load(Sample(), new GmlDeserializationInformation());
			string path = Path.Combine(Path.GetTempPath(), "M-saved.gml");
			XmlDocument saved = Save(doc);
			// The saved document is written to disk so that the reload goes through the same
			// file-based Load as the sample.
			saved.Save(path);
			var info = new GmlDeserializationInformation();
			var reloaded = Load(path, info);
			File.Delete(path);
			Assert.Empty(info.DeserializeWarnings);
			// Each object is reduced to its type name joined with its id, so both the order and
			// the identity of every AbstractGML object must match.
			Assert.Equal(doc.FindDocumentObjectsOfType<AbstractGML>().Select(o => o.GetType().Name + o.Id.Value), reloaded.FindDocumentObjectsOfType<AbstractGML>().Select(o => o.GetType().Name + o.Id.Value));
			// Saving the reloaded document must reproduce the first save's text exactly.
			Assert.Equal(saved.OuterXml, Save(reloaded).OuterXml);
		}
	}
}
