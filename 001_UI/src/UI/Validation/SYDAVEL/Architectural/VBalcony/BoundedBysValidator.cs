/*
 * Checks each balcony's boundary surfaces. Every bounding entry must hold an inner surface with an
 * LOD2 multi-surface, and that multi-surface must carry no srsName. Each member of the
 * multi-surface must be a polygon that lies inside the city model's envelope and whose points pass
 * the decimal-digit check. The city-model overload stores the model envelope in a field and then
 * runs the balcony check for every balcony extraction. It is therefore the entry point: calling
 * the balcony overload alone uses whatever envelope was stored last.
 */
using System.Collections.Generic;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class BoundedBysValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		public string Name => "boundedBy";

		/// <summary>
		/// Envelope of the whole city model, set by the city-model overload and read by the
		/// envelope test of each polygon.
		/// </summary>
		Envelope envelope;
		public void Validate(BalconyExtraction extraction, IValidationOutput output)
		{
			// A missing list and an empty list both give one not-found error, and no per-surface
			// check runs.
			if (extraction.Balcony.BoundedBys == null || extraction.Balcony.BoundedBys.Elements.Count == 0)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Balcony.AddIDText());
			}
			else
			{
				List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaceProperties = extraction.Balcony.BoundedBys.Elements;
				for (int i = 0; i < boundarySurfaceProperties.Count; i++)
				{
					if (boundarySurfaceProperties[i].Element == null)
					{
						output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_BoundedByHasNoInnerElement), extraction.Balcony.AddIDText());
					}
					else if (boundarySurfaceProperties[i].Element.Lod2MultiSurface != null && boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element != null)
					{
						// The srsName error does not stop the member checks below, so the same
						// surface can report both kinds of error.
						if (boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SrsName != null && boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SrsName.HasValue)
						{
							output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_MultiSurfaceHasSrsError), extraction.Balcony.AddIDText());
						}
						
						var surfaceMembers = boundarySurfaceProperties[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
						for (int j = 0; j < surfaceMembers.Count; j++)
						{
							// A null member also fails the type test, which is why the message id
							// is read with a null-conditional.
							if (!(surfaceMembers[j].Element is Polygon))
							{
								output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_NonPolygonGeometriInMultiSurface,surfaceMembers[j].Element?.Id.Value), extraction.Balcony.AddIDText());
							}
							else 
							{

								if (!GeneralUtilities.IsSurfaceInEnvelope(surfaceMembers[j].Element, envelope))
								{
									output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_EnvolepeViolation, surfaceMembers[j].Element.Id.Value), extraction.Balcony.AddIDText());
								}
								// Controls surface values with 4 decimals
								if (!GeneralUtilities.DoesAllPointsOfSurfaceHaveNDecimalDigits(surfaceMembers[j].Element))
								{
									output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_MoreThan4DecimalDigits), extraction.Balcony.AddIDText());
								}
							}
						}
					}
					else
					{
						// No Surface found at boundedSurface
						output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_Lod2MSNotFoundInBoundarySurface,boundarySurfaceProperties[i].Element.GmlLocalName), extraction.Balcony.AddIDText());
					}
				}
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			envelope = extraction.Model.BoundedBy.Element;
			for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
			{
				Validate(extraction.BalconyExtractions[i], output);
			}
		}
	}
}
