/*
 * Checks a building's LoD0 footprint multi-surface and reports every problem it finds instead of
 * stopping at the first. Each surface member is tested against the model envelope. It must also be
 * a polygon whose ID is the footprint prefix plus a GUID, and whose exterior ring ID is the ring
 * prefix plus a GUID. More than three polygons is an error. The CityModelExtraction overload
 * stores the model's bounding envelope in a field before delegating, so a direct building call
 * uses whatever envelope was last stored.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
	public sealed class Lod0FootPrintValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
	{
		/// <summary>
		/// Highest polygon count allowed: 3 polygons pass, 4 raise the count error.
		/// </summary>
		private const int POLYGON_COUNT_LIMIT = 3;

		/// <summary>
		/// Assigned only by the CityModelExtraction overload and kept between calls.
		/// </summary>
		private Envelope envelope;

		public string Name => "lod0FootPrint";

		public void Validate(BuildingExtraction extraction, IValidationOutput output)
		{
			Building building = extraction.Building;
			// A missing footprint is reported once and ends the check, since every later step
			// reads its surface members.
			if (building.Lod0FootPrint == null || building.Lod0FootPrint.Element == null)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(building));
				return;
			}
			int polygonCount = 0;
			List<SingleInnerClassNodeProperty<AbstractSurface>> elements = building.Lod0FootPrint.Element.SurfaceMembers.Elements;
			for (int i = 0; i < elements.Count; i++)
			{
				// The envelope test runs for every member, polygon or not, before the type check.
				if (!GeneralUtilities.IsSurfaceInEnvelope(elements[i].Element, envelope))
				{
					string text = ((elements[i].Element.Id != null && elements[i].Element.Id.HasValue) ? elements[i].Element.Id.Value : "Missing ID");
					output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", text), GeneralUtilities.AddIDText(building));
				}
				if (elements[i].Element is Polygon)
				{
					polygonCount++;
					Polygon polygon = elements[i].Element as Polygon;
					if (polygon.Id == null || polygon.Id.Value == null)
					{
						output.OutputError(GeneralErrors.NotFoundMessage("Polygon ID"), GeneralUtilities.AddIDText(building));
					}
					else if (!polygon.Id.Value.StartsWith("Lod0FootPrint_"))
					{
						output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Lod0FootPrint_"), GeneralUtilities.AddIDText(building));
					}
					else
					{
						// The prefix contains one underscore, so index 1 is the text after it up
						// to any next underscore: "Lod0FootPrint_abc_x" tests "abc" as a GUID.
						string s = polygon.Id.Value.Split('_')[1];
						if (!System.Guid.TryParse(s, out var _))
						{
							output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(building));
						}
						// Ring checks are reached only when the polygon ID has the right prefix; a
						// missing or wrong ID skips them.
						if (polygon.Exterior == null || polygon.Exterior.Element == null)
						{
							output.OutputError(GeneralErrors.NotFoundMessage("Polygon Exterior"), GeneralUtilities.AddIDText(building));
						}
						else if (polygon.Exterior.Element.Id == null || polygon.Exterior.Element.Id.Value == null)
						{
							output.OutputError(GeneralErrors.NotFoundMessage("Linear Ring ID"), GeneralUtilities.AddIDText(building));
						}
						else if (polygon.Exterior.Element.Id.Value.StartsWith("LinearRing_"))
						{
							s = polygon.Exterior.Element.Id.Value.Split('_')[1];
							if (!System.Guid.TryParse(s, out var _))
							{
								output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(building));
							}
						}
						else
						{
							output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RingIDError"), GeneralUtilities.AddIDText(building));
						}
					}
				}
				else
				{
					// Non-polygon members are reported here and do not count toward the limit.
					output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), GeneralUtilities.AddIDText(building));
				}
			}
			if (polygonCount > POLYGON_COUNT_LIMIT)
			{
				output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonCountError", "Lod0FootPrint", POLYGON_COUNT_LIMIT.ToString(), polygonCount.ToString()), GeneralUtilities.AddIDText(building));
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			envelope = extraction.Model.BoundedBy.Element;
			Validate(extraction.BuildingExtraction, output);
		}
	}
}
