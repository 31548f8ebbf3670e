/*
 * Each test loads reliefs.gml into a fresh CityGmlDocument, runs validation rules over it and
 * compares the warnings the rules add to the deserialization info. The rules come either from
 * rules.xml through ValidationRuleContainer or are built in code with their limits. Validate sets
 * the language first, since the expected warning texts are Turkish.
 */
using System.IO;
using System.Linq;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using Gml.Validation;
using Xunit;

namespace Kadastro3D.Tests
{
	// reliefs.gml: TIN reliefs T1 (1 triangle, 4 m wide, flat), T2 (2 triangles, 10 m wide, 2 m high), T3 (3 triangles, 60 m wide, 20 m high);
	// each triangle has a LinearRing of 4 points.
	public class GmlRuleTests
	{
		static string Data(string name)
		{
			return ProgramRun.Data("GmlRules/" + name);
		}

		/// <summary>
		/// A new info and document are made on each call, so the returned warnings come only from
		/// the rules passed in, in the order they were added.
		/// </summary>
		static string[] Validate(params ValidationRule[] rules)
		{
			Language.Current = Language.Turkish; // the library's default, which a run of the program's start sets from its settings
			var info = new GmlDeserializationInformation();
			var document = new CityGmlDocument(true);
			document.LoadFromDocument(XmlDeserializationInformation.Load(Data("reliefs.gml"), info), info);
			foreach (var rule in rules)
				rule.Validate(document, info);
			return info.DeserializeWarnings.Select(w => w.Current).ToArray();
		}

		[Fact]
		public void RulesFileWarnsObjectsOutsideItsLimitsAndIsSavedBack()
		{
			var rules = ValidationRuleContainer.LoadFromFile(Data("rules.xml"));
			// T1 at 4 m is below the minimum of 5, and T3 at 60 m is above the maximum of 50. T2
			// at 10 m lies inside both limits, so it gives no warning.
			Assert.Equal(new[]
			{
				"All: TINRelief (X) Eksen Uzunluğu(4) Belirtilen değerden(5) daha küçük. dem:TINRelief [Line:7 Column:6]",
				"All: Eksen Uzunluğu(60) Belirtilen değerden(50) daha büyük. dem:TINRelief [Line:34 Column:6]"
			}, Validate(rules.Rules.ToArray()));
			// The file is read and deleted before the comparison, so a failing assert leaves
			// nothing in the temp folder. The assert checks that saving writes back the same text
			// it loaded.
			string saved = Path.Combine(Path.GetTempPath(), "gml-rules.xml");
			rules.SaveToFile(saved);
			string savedText = File.ReadAllText(saved);
			File.Delete(saved);
			Assert.Equal(File.ReadAllText(Data("rules.xml")), savedText);
		}

		[Theory]
		[InlineData(5L, null, "LinearRing (Nokta sayısı(4) minimum değerden(5) daha küçük.)")]
		[InlineData(null, 3L, "LinearRing (Nokta sayısı(4) maksimum değerden(3) daha büyük.)")]
		public void VertexCountRuleWarnsBelowAndAboveItsLimits(long? min, long? max, string warning)
		{
			// The reliefs have 1 + 2 + 3 = 6 triangles, each with one ring of 4 points. A minimum
			// of 5 or a maximum of 3 therefore warns once per ring, giving 6 warnings.
			var warnings = Validate(new VertexCountValidationRule(min, max) { TypeNameSpace = "Gml", TypeName = "LinearRing", Lod = LodMask.All });
			Assert.Equal(6, warnings.Length);
			Assert.All(warnings, w => Assert.StartsWith(warning, w));
		}

		[Fact]
		public void DimensionRatioRuleWarnsZeroLengthsAndLargeRatios()
		{
			// T1 is flat, so its Z length is 0 and it gets the zero-length warning. T2 has X/Z =
			// 10 / 2 = 5, which is above 4. T3 has 60 / 20 = 3 and stays within the limit.
			var warnings = Validate(new DimensionValidationRule { TypeName = "TINRelief", MaxXZRatio = 4, Lod = LodMask.All });
			Assert.Equal(2, warnings.Length);
			Assert.StartsWith("All: TINRelief (Z) 0 uzunlukta boyut.", warnings[0]);
			Assert.StartsWith("All: TINRelief (X/Z(5) belirtilen sınırdan(4)", warnings[1]);
		}
	}
}
