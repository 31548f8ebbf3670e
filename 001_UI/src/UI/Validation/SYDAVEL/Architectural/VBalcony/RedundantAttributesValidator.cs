/*
 * Reports each generic attribute of a balcony whose name is not one of the five allowed names.
 * String, integer, double and date attributes are checked in turn, and every unlisted attribute
 * gives its own error.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
	public sealed class RedundantAttributesValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		/// <summary>
		/// Allowed attribute names; any other name on a balcony is redundant. A repeated allowed
		/// name is not detected here.
		/// </summary>
		List<string> attributeNames = new List<string>
		{
			CommonNames.attr_independentSectionObjectReference,
			CommonNames.attr_geometrySuitability,
			CommonNames.attr_additionalNote,
			CommonNames.attr_planArea,
			CommonNames.attr_calculatedArea
		};
		
		public string Name => "redundantAttributes";

		public void Validate(BalconyExtraction extraction, IValidationOutput output)
		{
			string id = extraction.Balcony.Id.Value;
			CheckAttributes(extraction.Balcony.StringAttributes.Values, output, id);
			CheckAttributes(extraction.Balcony.IntAttributes.Values, output, id);
			CheckAttributes(extraction.Balcony.DoubleAttributes.Values, output, id);
			CheckAttributes(extraction.Balcony.DateAttributes.Values, output, id);
		}

		private void CheckAttributes<A>(List<A> attributes, IValidationOutput output, string featureID) where A : AbstractGenericAttribute
		{
			for (int i = 0; i < attributes.Count; i++)
			{
				if (!attributeNames.Contains(attributes[i].Name))
				{
					// Errors here are keyed by the raw gml id rather than the AddIDText form used
					// by the other validators.
					output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_RedundantAttributeError,attributes[i].Name), featureID);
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
