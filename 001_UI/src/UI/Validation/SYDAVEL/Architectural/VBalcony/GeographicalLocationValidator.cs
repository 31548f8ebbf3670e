/*
 * Checks that the points of each balcony's boundary surface members have valid TM coordinates,
 * using HasSurfaceValidTMCoordinates on every member. The city-model overload skips the whole
 * check when the project information asks to skip geographic controls. Each balcony reports at
 * most one error, because the first invalid member ends both loops.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class GeographicalLocationValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		public string Name => "geographicalLocation";

		public void Validate(BalconyExtraction extraction, IValidationOutput output)
		{
			if (extraction.Balcony.BoundedBys != null && extraction.Balcony.BoundedBys.Elements != null)
			{
				bool isValidTM = true;
				var boundarySurfaceProperties = extraction.Balcony.BoundedBys.Elements;
				for (int i = 0; i < boundarySurfaceProperties.Count; i++)
				{
					// A boundary entry missing any link down to the surface member list is passed
					// over without an error.
					if (boundarySurfaceProperties[i] == null ||
						boundarySurfaceProperties[i].Element == null ||
						boundarySurfaceProperties[i].Element.Lod2MultiSurface == null ||
						boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element == null ||
						boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SurfaceMembers == null ||
						boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements == null)
						continue;
					var surfaceMembers = boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
					for (int j = 0; j < surfaceMembers.Count; j++)
					{
						isValidTM = surfaceMembers[j].Element.HasSurfaceValidTMCoordinates();
						if (!isValidTM)
						{
							output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_InvalidTM, surfaceMembers[j].Element.Id.Value), extraction.Balcony.AddIDText());
							break;
						}
					}
					// Carries the inner break outward so that no further boundary surface of this
					// balcony is checked.
					if (!isValidTM)
					{
						break;
					}
				}
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			if (!extraction.ArchUIInformations.SkipGeographicControls)
			{
				for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
				{
					Validate(extraction.BalconyExtractions[i], output);
				}
			}
		}
	}
}
