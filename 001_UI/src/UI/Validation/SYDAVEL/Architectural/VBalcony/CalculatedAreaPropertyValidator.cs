/*
 * Checks each balcony's calculatedArea value. It must be present once, be positive and not NaN,
 * and agree with the area of the balcony geometry. When the first geometrySuitability value is
 * 1001, it must also lie within ten percent of planArea.
 */
using System;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony {
	public sealed partial class CalculatedAreaPropertyValidator : IValidator<BalconyExtraction>
	{
		public string Name => "calculatedArea";

		/// <summary>
		/// Largest relative gap allowed between calculatedArea and planArea, as a fraction of
		/// planArea.
		/// </summary>
		const double calculatedAreaPlanAreaErrorRate = 0.1;
		public void Validate(BalconyExtraction balcony, IValidationOutput output)
		{
			if (balcony.ProjectProperties.CalculatedArea == null)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), balcony.Balcony.AddIDText());
			}
			else
			{
				var calculatedArea = balcony.ProjectProperties.CalculatedArea[0];
				if (balcony.ProjectProperties.CalculatedArea.Length > 1)
				{
					output.OutputError(GeneralErrors.DuplicateValueMessage(Name), balcony.Balcony.AddIDText());
				}
				else if (calculatedArea <= 0 || double.IsNaN(calculatedArea))
				{
					output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_CalculatedAreaError), balcony.Balcony.AddIDText());
				}
				else
				{
					double surfaceArea = 0;
					// CompareWithGeometry returns the geometry area through surfaceArea so that
					// both numbers go into the message. The plan-area check below still runs when
					// this one fails.
					if (!CompareWithGeometry(balcony.Balcony, calculatedArea, out surfaceArea))
					{
						output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_CalculatedAndGivenNotEqual, calculatedArea.ToString(), surfaceArea.ToString()), balcony.Balcony.AddIDText());
					}
					// A planArea of -1 skips the comparison. Example: calculatedArea 12 and
					// planArea 10 give |12 - 10| / 10 = 0.2, which exceeds 0.1 and is reported
					// only when the first geometrySuitability value is 1001.
					if (balcony.ProjectProperties.PlanArea != null && balcony.ProjectProperties.PlanArea[0] != -1)
					{
						double diff = Math.Abs(calculatedArea - balcony.ProjectProperties.PlanArea[0]) / balcony.ProjectProperties.PlanArea[0];
						if (diff > calculatedAreaPlanAreaErrorRate)
						{
							if (balcony.ProjectProperties.GeometrySuitability != null)
							{
								if (balcony.ProjectProperties.GeometrySuitability[0] == 1001)
								{
									output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_CalculatedAreaNotEqualPlanArea), balcony.Balcony.AddIDText());
								}
							}
						}
					}
				}
			}

		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
			{
				Validate(extraction.BalconyExtractions[i], output);
			}
		}
	}
}
