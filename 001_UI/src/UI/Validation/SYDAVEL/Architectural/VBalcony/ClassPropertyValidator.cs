/*
 * Checks that each balcony's class value is present and equals the balcony class code from
 * ClassNames; the city-model overload runs the check on every balcony extraction.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class ClassPropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		/// <summary>
		/// Expected class code, compared with ordinal string equality.
		/// </summary>
		string classValue = ClassNames.ClassCodeValues.Balkon;

		public string Name => "class";

		public void Validate(BalconyExtraction balcony, IValidationOutput output)
		{
			if (balcony.Balcony.Class.Value == null)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name),balcony.Balcony.AddIDText());
			}
			else if (balcony.Balcony.Class.Value != classValue)
			{
				// The message gives the expected code first and the found value second.
				output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_NotValidClass, classValue, balcony.Balcony.Class.Value), balcony.Balcony.AddIDText());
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
