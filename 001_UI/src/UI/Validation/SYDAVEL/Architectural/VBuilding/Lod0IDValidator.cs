/*
 * Checks that each surface of a building's LoD0 footprint and LoD0 roof edge has an ID made of the
 * matching prefix plus a GUID. The building's ID text is cached in a field at the start of each
 * building call, and the helper reuses it for every message, so the helper relies on that call
 * running first. A missing footprint or roof edge is skipped without any error.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
	public sealed class Lod0IDValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
	{
		private string buildingID;

		public string Name => "lod0IDs";

		public void Validate(BuildingExtraction extraction, IValidationOutput output)
		{
			buildingID = GeneralUtilities.AddIDText(extraction.Building);
			if (extraction.Building.Lod0FootPrint != null && extraction.Building.Lod0FootPrint.Element != null)
			{
				Lod0Validate(extraction.Building.Lod0FootPrint.Element, "Lod0FootPrint_", output);
			}
			if (extraction.Building.Lod0RoofEdge != null && extraction.Building.Lod0RoofEdge.Element != null)
			{
				Lod0Validate(extraction.Building.Lod0RoofEdge.Element, "Lod0RoofEdge_", output);
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			Validate(extraction.BuildingExtraction, output);
		}

		/// <summary>
		/// Tests IDs only, with no envelope, surface-type or ring checks. An ID such as
		/// "Lod0RoofEdge_&lt;guid&gt;" passes, because the GUID is read from the text between the
		/// first and second underscore.
		/// </summary>
		private void Lod0Validate(MultiSurface multiSurface, string prefix, IValidationOutput output)
		{
			List<SingleInnerClassNodeProperty<AbstractSurface>> elements = multiSurface.SurfaceMembers.Elements;
			for (int i = 0; i < elements.Count; i++)
			{
				if (elements[i].Element.Id == null || elements[i].Element.Id.Value == null)
				{
					output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), buildingID);
				}
				else if (!elements[i].Element.Id.Value.StartsWith(prefix))
				{
					output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", prefix), buildingID);
				}
				else
				{
					string s = elements[i].Element.Id.Value.Split('_')[1];
					if (!Guid.TryParse(s, out var _))
					{
						output.OutputError(GeneralErrors.NotValidMessage("GUID "), buildingID);
					}
				}
			}
		}
	}
}
