/*
 * Runs the program's district, compare and parcel commands end to end on shifted or edited copies
 * of two small test files. Each test checks the non-empty output lines, which end with an "N
 * entries" count, together with the exit code. Copy writes each variant into a temp folder shared
 * by the class, moving x coordinates, scaling heights and replacing 1001 values, and Run executes
 * one command against Comparison/district.sql. The cases pin overlap thresholds with worked shifts
 * of 10 m squares and show that compare reports envelope differences only for geometrySuitability
 * 1001. They also show that parcel passes its options on and still validates each file when its
 * own check fails.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Kadastro3D.Tests
{
	/// <summary>
	/// Through the program's start: compare, district and parcel on copies of F-1.gml (FB_1: envelope and lod0 footprint
	/// 10 m x 10 m, 6 m high) and M-1.gml (MB_1: the same envelope, construction ID 2101-A, tender 2023001, geometrySuitability 1001,
	/// TAKBİS 2101; storey K_1 with the same floor; section BB_1, TAKBİS 3001); district.sql: main property 2101 with sections 3001 and 3002.
	/// </summary>
	public class ComparisonTests : IDisposable
	{
		/// <summary>
		/// The field is static, so all tests use one folder name. xUnit creates a new instance per
		/// test and calls Dispose after each, so the folder is deleted after every test and
		/// recreated by Copy.
		/// </summary>
		static readonly string Folder = Path.Combine(Path.GetTempPath(), "comparison-" + Guid.NewGuid());

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}

		/// <summary>
		/// A copy of Comparison/<paramref name="name"/>, moved <paramref name="dx"/> m east, heights above 1000 m scaled, 1001 values replaced.
		/// </summary>
		static string Copy(string name, string copyName, double dx = 0, double heightScale = 1, string suitability = "1001")
		{
			// The pattern matches coordinate triples made of a 6-digit easting, a 7-digit northing
			// and a 4-digit height. For example, with dx 9 and heightScale 1.2, "500000 4400000
			// 1006" becomes "500009 4400000 1007.2", since 1000 + (1006 - 1000) x 1.2 = 1007.2,
			// while heights of 1000 stay 1000. InvariantCulture keeps a decimal point in the
			// output.
			string text = Regex.Replace(File.ReadAllText(ProgramRun.Data("Comparison/" + name)), @"(\d{6}) (\d{7}) (\d{4})", m => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}",
				double.Parse(m.Groups[1].Value) + dx, m.Groups[2].Value, 1000 + (double.Parse(m.Groups[3].Value) - 1000) * heightScale));
			string path = Path.Combine(Directory.CreateDirectory(Folder).FullName, copyName);
			// Every ">1001<" in the file is replaced, not only the geometrySuitability value.
			File.WriteAllText(path, text.Replace(">1001<", ">" + suitability + "<"));
			return path;
		}

		static string[] Run(out int exitCode, params string[] args)
		{
			exitCode = ProgramRun.Run("Comparison/district.sql", null, out string output, args);
			// Carriage returns and blank lines are dropped so that whole lines can be compared
			// exactly.
			return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
		}

		/// <summary>
		/// Both copies keep the id FB_1, hence "FB_1 and FB_1". With 10 m squares, dx 9 leaves a 1
		/// m x 10 m strip, 10 of 100 m2 or 10%, which is an error at level 0 with exit code 1. Dx
		/// 9.75 leaves 2.5%, a warning at level 1 with exit code 0, and dx 12 leaves no overlap.
		/// </summary>
		[Theory]
		[InlineData(9.0, 1, "F-1.gml\t0\tİlçe bazlı kontrol.\tThe buildings FB_1 and FB_1 overlap by 10%.")]
		[InlineData(9.75, 0, "F-1.gml\t1\tİlçe bazlı kontrol.\tThe buildings FB_1 and FB_1 overlap by 2.5%.")]
		[InlineData(12.0, 0)]
		public void DistrictGivesAnErrorAbove5AndAWarningAbove01PercentFootprintOverlap(double dx, int exitCode, params string[] entries)
		{
			string[] lines = Run(out int code, "district", Copy("F-1.gml", "F-1.gml"), Copy("F-1.gml", "F-2.gml", dx));
			Assert.Equal(entries.Concat(new[] { entries.Length + " entries" }), lines);
			Assert.Equal(exitCode, code);
		}

		[Theory]
		[InlineData(0.0, 1.0, "1001")]
		[InlineData(5.0, 1.0, "1001", "The footprints of the architectural and the photogrammetric building do not overlap.")]
		[InlineData(0.0, 1.2, "1001", "The heights of the architectural and the photogrammetric building do not match.")]
		[InlineData(5.0, 1.2, "1002")]
		public void CompareGivesEnvelopeErrorsOnlyForASuitableArchitecturalBuilding(double dx, double heightScale, string suitability, params string[] errors)
		{
			// Only the photogrammetric copy is moved or scaled. A 5 m shift, which still leaves
			// half of the square overlapping, already gives the footprint message, and heightScale
			// 1.2 turns the 6 m height into 7.2 m. With suitability 1002, neither difference is
			// reported.
			string[] lines = Run(out int code, "compare", Copy("F-1.gml", "F-1.gml", dx, heightScale), Copy("M-1.gml", "M-1.gml", suitability: suitability));
			Assert.Equal(errors.Select(e => "F-1.gml\t0\tFB_1\t" + e).Concat(new[] { errors.Length + " entries" }), lines);
			Assert.Equal(errors.Length > 0 ? 1 : 0, code);
		}

		[Fact]
		public void DistrictAndComparePassOverAFileWithoutTheirKindOfBuilding()
		{
			// M-1 holds no photogrammetric building for district, and two F files hold no
			// architectural building for compare, so each run gives only "0 entries". Only the
			// second run's exit code is checked.
			Assert.Equal(new[] { "0 entries" }, Run(out int code, "district", Copy("F-1.gml", "F-1.gml"), Copy("M-1.gml", "M-1.gml")));
			Assert.Equal(new[] { "0 entries" }, Run(out code, "compare", Copy("F-1.gml", "F-1.gml"), Copy("F-1.gml", "F-2.gml")));
			Assert.Equal(0, code);
		}

		[Theory]
		[InlineData(5.0, true)]
		[InlineData(9.5, false)]
		[InlineData(5.0, false, "--skip-parcel")]
		public void ParcelGivesStoreyOverlapsAboveOneMetreAndSectionsMissingFromTheFiles(double dx, bool overlap, params string[] options)
		{
			// Dx 5 leaves a 5 m storey overlap, above the 1 m limit, while dx 9.5 leaves 0.5 m.
			// Section 3002 is in district.sql but in neither file, so its message appears unless
			// --skip-parcel is given. The exit code is 1 in every row.
			string[] lines = Run(out int code, new[] { "parcel", Copy("M-1.gml", "M-1.gml"), Copy("M-1.gml", "M-2.gml", dx) }.Concat(options).ToArray());
			Assert.Equal(overlap, lines.Contains("M-2.gml\t0\tParsel Bazlı Kontrol\tThe building overlaps the building of M-1.gml on the same parcel by more than 1 m."));
			Assert.Equal(options.Length == 0, lines.Contains("Parsel bazlı kontrol\t0\tParsel bazlı kontrol\tThe TAKBİS ID 3002 is not found in the database."));
			Assert.Contains(lines, l => l.StartsWith("M-1.gml\t"));
			Assert.Contains(lines, l => l.StartsWith("M-2.gml\t"));
			Assert.DoesNotContain(lines, l => l.Contains("Beklenmedik bir hata"));
			Assert.Equal(1, code);
		}

		[Fact]
		public void ParcelCheckThatFailsStillLetsEachFileBeValidated()
		{
			string path = Copy("M-1.gml", "M-1.gml");
			// Removing integrationState makes the parcel check fail, yet the file's own validation
			// entries must still appear.
			File.WriteAllText(path, File.ReadAllText(path).Replace("<gen:intAttribute name=\"integrationState\"><gen:value>1002</gen:value></gen:intAttribute>", ""));
			Assert.Contains(Run(out int code, "parcel", path), l => l.StartsWith("M-1.gml\t"));
		}

		[Fact]
		public void ParcelGivesTheLibraryWarningsInTheSettingsLanguageAndTheShippedVertexCountRule()
		{
			string path = Copy("M-1.gml", "M-1.gml");
			// Adds an unknown element and drops one vertex from a ring, leaving three points. This
			// yields the library's level-0 unknown-node error and its level-1 point-count warning,
			// each with line and column.
			File.WriteAllText(path, File.ReadAllText(path).Replace("<bldg:Building gml:id=\"MB_1\">", "<bldg:Building gml:id=\"MB_1\"><bldg:fireEscapeCount/>").Replace("500010 4400010 1000 500000 4400010 1000 ", ""));
			string[] lines = Run(out int code, "parcel", path, "--skip-parcel");
			Assert.Contains("M-1.gml\t0\tCityModel\tUnknown Node: bldg:fireEscapeCount [Line:4 Column:33]", lines);
			Assert.Contains("M-1.gml\t1\tCityModel\tLinearRing (Point count(3) is smaller than minimum point count(4).) gml:LinearRing [Line:23 Column:53]", lines);
		}

		[Theory]
		[InlineData("The file name does not match the construction ID.", "--skip-names")]
		[InlineData("The tender registration number in the file (2023001) is not equal to the given one ().", "--tender", "2023001")]
		public void ParcelPassesItsOptionsToTheValidationOfEachFile(string error, params string[] option)
		{
			// Without the option the error appears; with --skip-names, or with --tender 2023001
			// matching the file, it does not. The tender message shows "()" because no tender was
			// given.
			string[] args = { "parcel", Copy("M-1.gml", "M-1.gml"), "--skip-parcel" };
			Assert.Contains("M-1.gml\t0\tMB_1\t" + error, Run(out int code, args));
			Assert.DoesNotContain("M-1.gml\t0\tMB_1\t" + error, Run(out code, args.Concat(option).ToArray()));
		}
	}
}
