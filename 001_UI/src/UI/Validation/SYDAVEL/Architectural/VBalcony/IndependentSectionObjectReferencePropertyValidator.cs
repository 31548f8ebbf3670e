/*
 * Checks that each balcony names exactly one independent section object and that the named id
 * belongs to some city object in the model. The value -1 means no reference and passes.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class IndependentSectionObjectReferencePropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		public string Name => "independentSectionObjectReference";

		public void Validate(BalconyExtraction balcony, IValidationOutput output)
		{
			if (balcony.ProjectProperties.IndependentSectionObjectReference == null)
			{
				output.OutputError(GeneralErrors.NotFoundMessage(Name), balcony.Balcony.AddIDText());
			}
			else
			{
				// The first value is read before the count test, and only a single value goes on
				// to the reference search.
				var value = balcony.ProjectProperties.IndependentSectionObjectReference[0];
				if (balcony.ProjectProperties.IndependentSectionObjectReference.Length != 1)
				{
					output.OutputError(GeneralErrors.DuplicateValueMessage(Name), balcony.Balcony.AddIDText());
				}
				else
				{
					if (value == "-1")
						return;
					bool reference = false;
					// A linear search over all city object members that stops at the first
					// matching id; null members are skipped.
					for (int i = 0; i < balcony.Model.CityObjectMembers.Elements.Count && !reference; i++)
					{
						if (balcony.Model.CityObjectMembers.Elements[i].Element == null)
							continue;
						if (balcony.Model.CityObjectMembers.Elements[i].Element.Id.Value == value)
						{
							reference = true;
						}
					}
					if (!reference)
					{
						output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_ReferencedISNotFound), balcony.Balcony.AddIDText());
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
