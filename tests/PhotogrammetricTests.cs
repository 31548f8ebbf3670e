/*
 * Runs the program's validate command on the photogrammetric sample and on edited copies of it,
 * then compares the error lines it prints with localized messages. Fault makes one targeted text
 * edit to the sample. Errors writes the text into a fresh temp folder beside a copy of the
 * texture, runs ProgramRun.Run with the EPSG code, the tender number and the parcel data, deletes
 * the folder and reduces the output to "object id, tab, message" lines. Error builds the expected
 * line for the main building's id. The tests cover the clean sample, single faults, the tender
 * number, parcel checks with and without parcel data, and structural edits to lod1Solid and roof
 * surfaces.
 */
using System;
using System.IO;
using System.Linq;
using UI.Localization;
using Xunit;

namespace Kadastro3D.Tests
{
	/// <summary>
	/// An F- file through the program's start (UI.Program.Main), then faults put into copies of it.
	/// </summary>
	public class PhotogrammetricTests
	{
		/// <summary>
		/// Errors on the main building are expected with this id. Errors on the building part carry
		/// the FBK_ id instead.
		/// </summary>
		const string Building = "FB_10000000-0000-0000-0000-000000000000";
		/// <summary>
		/// The file is read once for the class, and every test edits this string rather than the
		/// file.
		/// </summary>
		static readonly string Sample = File.ReadAllText(ProgramRun.Data("Photogrammetric/F-2101-A.gml"));

		/// <summary>
		/// The sample with the first <paramref name="old"/> after the first <paramref name="anchor"/> replaced.
		/// </summary>
		static string Fault(string anchor, string old, string replacement)
		{
			// The search for old starts at the first anchor, so the anchor picks which occurrence
			// is replaced. For example, anchor "measuredHeight" with old "1007.00" changes the
			// first 1007.00 after that text. If either text is absent, IndexOf gives -1 and the
			// call throws, so a stale edit fails the test instead of silently running the unedited
			// sample.
			int at = Sample.IndexOf(old, Sample.IndexOf(anchor, StringComparison.Ordinal), StringComparison.Ordinal);
			return Sample.Substring(0, at) + replacement + Sample.Substring(at + old.Length);
		}

		/// <summary>
		/// The error lines ("object id \t message") of the program run on the text saved as F-2101-A.gml beside the texture.
		/// </summary>
		static string[] Errors(string text, string parcelData = "Photogrammetric/parcel.sql", string tender = "2023001")
		{
			// A new Guid gives each run its own folder. The file name stays F-2101-A.gml because
			// the constructionID fault expects a mismatch once 2101-A is changed inside the file.
			string folder = Path.Combine(Path.GetTempPath(), "photo-" + Guid.NewGuid());
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "F-2101-A.gml"), text);
			// The imageURI check finds this copy, which is why replacing texture.png with
			// missing.png yields LK_TextureFileNotInThePath.
			File.Copy(ProgramRun.Data("Photogrammetric/texture.png"), Path.Combine(folder, "texture.png"));
			ProgramRun.Run(null, parcelData, out string output, "validate", Path.Combine(folder, "F-2101-A.gml"), "--epsg", "5254", "--tender", tender);
			Directory.Delete(folder, true);
			// Only lines with exactly four tab-separated fields whose second field is not "3" are
			// kept, and of those only the third and fourth fields. For example, "x\t1\tFB_…\tmsg"
			// becomes "FB_…\tmsg".
			return output.Split('\n').Select(l => l.TrimEnd('\r').Split('\t')).Where(l => l.Length == 4 && l[1] != "3").Select(l => l[2] + "\t" + l[3]).ToArray();
		}

		static string Error(string key, params string[] args)
		{
			// The text comes from the same localization key and arguments, so the expectation
			// follows the message wording rather than a copied string.
			return Building + "\t" + LocalizationManager.GetLocalizedWordForKey(key, args);
		}

		[Fact]
		public void WellFormedFileGivesNoErrors()
		{
			Assert.Empty(Errors(Sample));
		}

		[Theory]
		[InlineData("Lod0FootPrint_", "500010", "500011", "LK_FootPrintRoofEdgeError")]
		[InlineData("measuredHeight", "1007.00", "1007.10", "LK_MeasuredHeightNotMatchGeometricData", "1007.1", "1007")]
		[InlineData("imageURI", "texture.png", "missing.png", "LK_TextureFileNotInThePath", "")]
		[InlineData("constructionID", "2101-A", "2101-B", "LK_BuildingFilenameConstructionIDNotSuit")]
		[InlineData("tenderRegistrationNumber", "tenderRegistrationNumber", "tenderNumber", "LK_NotFound", "tenderRegistrationNumber")]
		public void FaultGivesItsMessageWithTheBuildingId(string anchor, string old, string replacement, string key, params string[] args)
		{
			// StartsWith allows the program to print more text after the message.
			Assert.Contains(Errors(Fault(anchor, old, replacement)), e => e.StartsWith(Error(key, args)));
		}

		[Theory]
		[InlineData("2020001", "9001", "LK_RedundantAttributeError", "maksIdentityNumber")]
		[InlineData("2023001", "0", "LK_NotValid", "maksIdentityNumber")]
		[InlineData("7", "9001", "LK_RedundantAttributeError", "maksIdentityNumber")]
		public void TenderNumberChoosesF2020OrF2023(string tender, string maksIdentityNumber, string key, string arg)
		{
			// maksIdentityNumber is edited first, and then the tender element text is changed to
			// match the --tender argument. Tenders 2020001 and 7 with 9001 both give the
			// redundant-attribute error, while 2023001 with 0 gives LK_NotValid.
			string text = Fault("maksIdentityNumber", "9001", maksIdentityNumber).Replace(">2023001<", ">" + tender + "<");
			string[] errors = Errors(text, tender: tender);
			// Comparing with a one-element array requires that error and no other.
			Assert.Equal(new[] { Error(key, arg) }, errors);
		}

		[Theory]
		[InlineData("Photogrammetric/parcel.sql")]
		[InlineData(null)]
		public void ParcelNumberIsCheckedByTheServiceAndByTheDatabaseWhenItHasTheParcel(string parcelData)
		{
			// With parcelNumber changed from 7 to 8, the service mismatch "105-8" against "105-7"
			// is expected in both cases. The database mismatch is expected only when parcel data
			// is supplied.
			string[] errors = Errors(Fault("parcelNumber", "7", "8"), parcelData);
			Assert.Contains(Error("LK_ParcelIntersectionNotMatch", "105-8", "105-7"), errors);
			Assert.Equal(parcelData != null, errors.Contains(Error("LK_DBNotEqualWithValues", "8", "7", "parcelNumber")));
		}

		[Theory]
		[InlineData(false, Building)]
		[InlineData(true, "FBK_20000000-0000-0000-0000-000000000000")]
		public void Lod1CompositeSolidIsReportedOnce(bool ofPart, string objectId)
		{
			// With ofPart set, the last lod1Solid (the building part's) is edited, otherwise the
			// first. The variable from points just past the opening tag.
			int from = (ofPart ? Sample.LastIndexOf("<bldg:lod1Solid>", StringComparison.Ordinal) : Sample.IndexOf("<bldg:lod1Solid>", StringComparison.Ordinal)) + "<bldg:lod1Solid>".Length;
			int to = ofPart ? Sample.LastIndexOf("</bldg:lod1Solid>", StringComparison.Ordinal) : Sample.IndexOf("</bldg:lod1Solid>", StringComparison.Ordinal);
			// The existing solid is wrapped in CompositeSolid and solidMember. Exactly one error
			// line, carrying the owning object's id, must result.
			string text = Sample.Substring(0, from) + "<gml:CompositeSolid><gml:solidMember>" + Sample.Substring(from, to - from) + "</gml:solidMember></gml:CompositeSolid>" + Sample.Substring(to);
			Assert.Equal(new[] { objectId + "\t" + LocalizationManager.GetLocalizedWordForKey("LK_SolidNotFoundInLod1Solid") }, Errors(text));
		}

		[Theory]
		[InlineData("Roof_00000000-0000-0000-0000-000000000009", Building)]
		[InlineData("Roof_00000000-0000-0000-0000-000000000031", "FBK_20000000-0000-0000-0000-000000000000")]
		public void BoundarySurfaceMemberThatPointsNowhereLeavesTheLod2ReferenceMissing(string roof, string objectId)
		{
			// from is the last surfaceMember opening before the roof polygon, and to is just past
			// the closing tag that follows it. The whole member is replaced by an href to
			// #nothing.
			int at = Sample.IndexOf("<gml:Polygon gml:id=\"" + roof + "\"", StringComparison.Ordinal), from = Sample.LastIndexOf("<gml:surfaceMember>", at, StringComparison.Ordinal);
			int to = Sample.IndexOf("</gml:surfaceMember>", at, StringComparison.Ordinal) + "</gml:surfaceMember>".Length;
			string[] errors = Errors(Sample.Substring(0, from) + "<gml:surfaceMember xlink:href=\"#nothing\"/>" + Sample.Substring(to));
			// The missing-reference message names the roof id and is reported on the building or
			// part that owns it.
			Assert.Contains(objectId + "\t" + LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference", roof), errors);
		}

		[Fact]
		public void FootprintOutsideEveryParcelIsReported()
		{
			// Every "4400" in the text becomes "4500", and the run must then print only the
			// ParcelIntersectionNotFound line for 105-7.
			string[] errors = Errors(Sample.Replace("4400", "4500"));
			Assert.Equal(new[] { Error("LK_ParcelIntersectionNotFound", "105-7") }, errors);
		}
	}
}
