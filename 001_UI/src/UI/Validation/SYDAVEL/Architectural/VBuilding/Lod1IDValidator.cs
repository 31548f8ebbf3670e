/*
 * Checks that every surface of each LoD1 solid member has an ID made of the Lod1 prefix plus a
 * GUID. Only composite-solid geometry is examined. A missing or non-composite LoD1 solid, or a
 * missing member list, ends the check without any message.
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
	public sealed class Lod1IDValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
	{
		public string Name => "lod1IDs";

		public void Validate(BuildingExtraction extraction, IValidationOutput output)
		{
			Building building = extraction.Building;
			if (building.Lod1Solid == null || building.Lod1Solid.Element == null || !(building.Lod1Solid.Element is CompositeSolid))
			{
				return;
			}
			CompositeSolid compositeSolid = building.Lod1Solid.Element as CompositeSolid;
			if (compositeSolid.SolidMembers == null || compositeSolid.SolidMembers.Elements == null)
			{
				return;
			}
			List<SingleInnerClassNodeProperty<AbstractSolid>> elements = compositeSolid.SolidMembers.Elements;
			for (int i = 0; i < elements.Count; i++)
			{
				// Members that are not a Solid, or whose exterior is not a composite surface with
				// at least one member, are skipped without being reported.
				Solid solid = elements[i].Element as Solid;
				if (!(solid?.Exterior.Element is CompositeSurface compositeSurface) || compositeSurface.SurfaceMembers == null || compositeSurface.SurfaceMembers.Elements.Count <= 0)
				{
					continue;
				}
				List<SingleInnerClassNodeProperty<AbstractSurface>> elements2 = compositeSurface.SurfaceMembers.Elements;
				for (int j = 0; j < elements2.Count; j++)
				{
					// Each failing surface produces its own error, so one solid can report
					// several.
					if (elements2[j].Element.Id == null || elements2[j].Element.Id.Value == null)
					{
						output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), GeneralUtilities.AddIDText(building));
					}
					else if (!elements2[j].Element.Id.Value.StartsWith("Lod1Poligon_"))
					{
						output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Lod1Poligon_"), GeneralUtilities.AddIDText(building));
					}
					else
					{
						// Takes the text between the first and second underscore, so
						// "Lod1Poligon_abc_def" tests only "abc" as a GUID.
						string s = elements2[j].Element.Id.Value.Split('_')[1];
						if (!System.Guid.TryParse(s, out var _))
						{
							output.OutputError(GeneralErrors.NotValidMessage("GUID "), GeneralUtilities.AddIDText(building));
						}
					}
				}
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			Validate(extraction.BuildingExtraction, output);
		}
	}
}
