/*
 * Checks that each balcony id exists, starts with BLKN_, and has a valid GUID after the prefix;
 * the city-model overload runs this for every balcony extraction.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class GmlIDPropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{

		public string Name => "id";

		public void Validate(BalconyExtraction extraction, IValidationOutput output)
		{
			if (extraction.Balcony.Id.Value == null)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Balcony.AddIDText());
			}
			else if (!extraction.Balcony.Id.Value.StartsWith("BLKN_"))
			{
				output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_IDInitialError, "BLKN_" ), extraction.Balcony.AddIDText());
			}
			else
			{
				string id = extraction.Balcony.Id.Value;
				// Only the text between the first and second underscore is parsed. An id of
				// exactly BLKN_ leaves an empty part, which fails TryParse.
				string GUIDpart = id.Split('_')[1];
				Guid g;
				if (!Guid.TryParse(GUIDpart, out g))
				{
					output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Balcony.AddIDText());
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
