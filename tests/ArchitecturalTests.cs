/*
 * Runs the program's validate command end to end on one architectural test file and its district
 * rows, then checks the tab-separated output and the exit code. An output entry has four fields:
 * file name, level, object id and message. The tests expect errors at level 0 and exception
 * entries at level 2, and a clean file may give only level-3 entries. The theory copies the file
 * into a fresh folder, optionally replacing one text fragment. It then runs the copy with the
 * given options, with or without the database, and expects a level-0 entry carrying the localized
 * message for the given key and arguments.
 */
using System;
using System.IO;
using System.Linq;
using UI.Localization;
using Xunit;

// The program's start fills LocalizationManager's static dictionary, which other test classes fill too: no two at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kadastro3D.Tests
{
	/// <summary>
	/// The two-storey SYDAVEL M- file tests/Data/Architectural/M-118230041-A.gml (tender 20230001, EPSG:5254) validated
	/// through the program's start with the server stand-in and the district rows of tests/Data/Architectural/district.sql.
	/// </summary>
	public class ArchitecturalTests
	{
		/// <summary>
		/// The GML path is resolved through ProgramRun.Data, while the district path is handed to
		/// ProgramRun.Run as it stands.
		/// </summary>
		private const string Gml = "Architectural/M-118230041-A.gml", District = "Architectural/district.sql";
		/// <summary>
		/// These are the gml:id values of the building and the independent section, expected as
		/// object ids in error entries.
		/// </summary>
		private const string Building = "MB_34a5113d1e3e5e88ae2cae5d8396dd61", Section = "BB_5bf53c9b2bff5c6eac23a658d3d66363";

		[Fact]
		public void WellFormedFileGivesNoErrors()
		{
			int code = ProgramRun.Run(District, null, out string output, "validate", ProgramRun.Data(Gml), "--epsg", "5254", "--tender", "20230001");

			// Only lines with exactly four tab fields are entries. Any such line whose level is
			// not 3 fails the test, while count lines such as "1 entries" are not entries.
			Assert.DoesNotContain(output.Split('\n'), line => line.Split('\t').Length == 4 && line.Split('\t')[1] != "3");
			Assert.Equal(0, code);
		}

		[Fact]
		public void FileThatIsNotXmlGivesAnExceptionEntryAndTheNextFileIsValidated()
		{
			string bad = Path.Combine(Path.GetTempPath(), "M-not-xml.gml");
			// A fixed temp name makes the entry's file-name field predictable.
			File.WriteAllText(bad, "not xml");
			int code = ProgramRun.Run(District, null, out string output, "validate", bad, ProgramRun.Data(Gml), "--epsg", "5254", "--tender", "20230001");
			File.Delete(bad);

			string[] lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
			// The broken file gives one level-2 entry with object CityModelExtractionCandidate,
			// followed by its count line, and the well-formed file is still validated after it.
			Assert.StartsWith("M-not-xml.gml\t2\tCityModelExtractionCandidate\t", lines[0]);
			Assert.Equal("1 entries", lines[1]);
			Assert.Contains(lines, l => l.StartsWith("M-118230041-A.gml\t3\t"));
			// With the broken file in the run the exit code is 1, whereas the clean file alone
			// gives 0.
			Assert.Equal(1, code);
		}

		/// <summary>
		/// Each row gives the text to find and its replacement (an empty find keeps the file
		/// unchanged), the file name to write, extra options split on spaces, and whether the
		/// district rows are loaded. It then gives the expected object id and the localization key
		/// with its arguments. Replace changes every occurrence, so the tender rows rewrite each
		/// copy of 20230001 in the file.
		/// </summary>
		[Theory]
		[InlineData(" gml:id=\"Lod0FootPrint_05b2026884d45d27b810d3349329cf34\"", "", "M-118230041-A.gml", "", true, Building, "LK_IDMissingOnPolygon")]
		[InlineData("storeyUsage\"><gen:value>1002", "storeyUsage\"><gen:value>9999", "M-118230041-A.gml", "", true, "K_ec45154753d45f7e8117324a982054ac", "LK_NotInCodelist", "storeyUsage")]
		[InlineData("EPSG:5254", "EPSG:4326", "M-118230041-A.gml", "", true, "CM_90c245845dcf57ef8363ebbaa56728dc", "LK_IncorrectEPSG")]
		[InlineData("independentSectionNumber\"><gen:value>1<", "independentSectionNumber\"><gen:value>7<", "M-118230041-A.gml", "", true, Section, "LK_DBNotEqualWithValues", "7", "1", "independentSectionNumber")]
		[InlineData("", "", "M-118230041-A.gml", "", false, "118230042", "LK_DBCouldNotLoadedIndependentSection", "118230042")]
		[InlineData("", "", "X-118230041-A.gml", "", true, "CityModel", "LK_NotValid", "File Name")]
		[InlineData("", "", "M-118230041-A.gml", "--lite", true, Section, "LK_IntegrationStateMustBe1004")]
		[InlineData("20230001", "20180001", "M-118230041-A.gml", "--tender 20180001", true, Building, "LK_RedundantAttributeError", "maksIdentityNumber")]
		[InlineData("20230001", "20200001", "M-118230041-A.gml", "--tender 20200001", true, Section, "LK_MaksNotMinusOne")]
		[InlineData("20230001", "7", "M-118230041-A.gml", "--tender 7", true, Building, "LK_RedundantAttributeError", "maksIdentityNumber")]
		[InlineData(" gml:id=\"MBG_c4e27c2e698f55038a0e1b88bd51a2af\"", "", "M-118230041-A.gml", "", true, "CityModel", "LK_NotFound", "ArchitecturalBuildingGroups")]
		[InlineData("<gen:stringAttribute name=\"tenderRegistrationNumber\"><gen:value>20230001</gen:value></gen:stringAttribute>", "", "M-118230041-A.gml", "", true, Building, "LK_NotFound", "tenderRegistrationNumber")]
		[InlineData("doorUsage\"><gen:value>1003", "doorUsage\"><gen:value>1005", "M-118230041-A.gml", "", true, "KAPI_9d4abd12cf3f55e68165df53aea8795d", "LK_NotInCodelist", "doorUsage")]
		[InlineData("<bldg:boundedBy><bldg:FloorSurface><gml:name>Taban</gml:name><bldg:lod4MultiSurface><gml:MultiSurface><gml:surfaceMember><gml:Polygon gml:id=\"Floor_cadf", "<bldg:boundedBy xlink:href=\"#missing\"/><bldg:boundedBy><bldg:FloorSurface><gml:name>Taban</gml:name><bldg:lod4MultiSurface><gml:MultiSurface><gml:surfaceMember><gml:Polygon gml:id=\"Floor_cadf", "M-118230041-A.gml", "", true, "BBK_284b607f660a534eae519bd495b16782", "LK_BoundedByHasNoInnerElement")]
		public void FaultGivesItsMessageWithTheObjectId(string find, string replace, string name, string options, bool withDatabase, string objectId, string key, params string[] args)
		{
			// A new Guid-named folder lets the copy keep the row's exact file name, which the
			// file-name check reads, and the finally block removes it.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			string file = Path.Combine(Directory.CreateDirectory(folder).FullName, name);
			File.WriteAllText(file, find == "" ? File.ReadAllText(ProgramRun.Data(Gml)) : File.ReadAllText(ProgramRun.Data(Gml)).Replace(find, replace));
			try
			{
				string[] arguments = new[] { "validate", file }.Concat(options.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Concat(new[] { "--epsg", "5254", "--tender", "20230001" }).ToArray();
				// Passing null instead of District runs without the database, which the row
				// expecting LK_DBCouldNotLoadedIndependentSection relies on.
				int code = ProgramRun.Run(withDatabase ? District : null, null, out string output, arguments);

				// The expected text comes from the same LocalizationManager the program fills, so
				// it follows whichever language is active.
				Assert.Contains(name + "\t0\t" + objectId + "\t" + LocalizationManager.GetLocalizedWordForKey(key, args), output);
				// No exception entry may appear, so each fault must show up as an ordinary
				// validation error.
				Assert.DoesNotContain("\t2\t", output);
				Assert.Equal(1, code);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
