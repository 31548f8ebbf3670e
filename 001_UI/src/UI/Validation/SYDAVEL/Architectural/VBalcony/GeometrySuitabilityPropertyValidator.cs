/*
 * Checks each balcony's geometrySuitability values. The city-model overload records in a field
 * whether the project is Lite and then checks every balcony, so that overload has to run first. In
 * Lite projects only the first value is checked, and it must be 1001. Otherwise each value must be
 * in the PartGeometry code list, each value other than 1001 gives a warning, and 1001 together
 * with any other value is an error.
 */
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class GeometrySuitabilityPropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		public string Name => "geometrySuitability";

		/// <summary>
		/// Set on each city-model run and read by the balcony overload.
		/// </summary>
		bool isLite;

		public void Validate(BalconyExtraction balcony, IValidationOutput output)
		{

			bool isValidOne = false;
			long[] values = balcony.ProjectProperties.GeometrySuitability;
			if (values == null || values.Length == 0)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), balcony.Balcony.AddIDText());
			}
			else if (isLite)
			{
				if (values[0] != 1001)
				{
					output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_BalkonyGeometrySuitability), balcony.Balcony.AddIDText());
				}
			}
			else
			{
				for (int i = 0; i < values.Length; i++)
				{
					if (!UI.List.PartGeometry.Values.Contains(values[i]))
					{
						output.OutputError(GeneralErrors.NotInCodeListMessage(Name), balcony.Balcony.AddIDText());
					}

					if (values[i] != 1001)
					{
						output.OutputWarning(UI.Localization.LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_WarningCodeList, "Balkony GeometrySuitability", values[i].ToString()), balcony.Balcony.AddIDText());
					}
					else
					{
						isValidOne = true;
					}
				}
				// Example: values {1001, 7} give a warning for 7, a code-list error if 7 is not
				// listed, and this logic error.
				if (isValidOne && values.Length > 1)
				{
					output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_GeometrySuitabilityLogicError), balcony.Balcony.AddIDText());
				}
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			isLite = extraction.ProjectType == ValidationProjectType.Lite;
			for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
			{
				Validate(extraction.BalconyExtractions[i], output);
			}
		}
	}
}
