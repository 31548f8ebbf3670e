/*
 * Checks a balcony's planArea value. It has to be present, given once, not NaN, and either -1 or
 * greater than zero; the city-model overload applies this to each balcony.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class PlanAreaPropertyValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "planArea";
            }
        }

        public void Validate(BalconyExtraction balcony, IValidationOutput output)
        {
            if (balcony.ProjectProperties.PlanArea == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), balcony.Balcony.AddIDText());
                return;
            }

            double gmlValue = balcony.ProjectProperties.PlanArea[0];

            // The checks are exclusive, so a balcony gets at most one of the three errors below,
            // and a duplicate is reported before the value itself is looked at.
            if (balcony.ProjectProperties.PlanArea.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), balcony.Balcony.AddIDText());
            }
            else if (double.IsNaN(gmlValue))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), balcony.Balcony.AddIDText());
            }
            else if (gmlValue != -1 && gmlValue <= 0)
            {
                // -1 is accepted as it is; any other value at or below zero, such as 0 or -2.5, is
                // reported, while 12.5 passes.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PlanAreaError"), balcony.Balcony.AddIDText());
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
