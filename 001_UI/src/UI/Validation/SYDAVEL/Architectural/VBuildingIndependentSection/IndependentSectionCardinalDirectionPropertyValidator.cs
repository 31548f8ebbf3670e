/*
 * Validates the cardinal direction codes of each independent section. A missing array is reported
 * as not found. More than four codes is reported as invalid, and no other checks run. Otherwise
 * every repeated code and every code outside the CardinalDirection list gets its own error. The
 * city-model overload checks every independent section extraction.
 */
using Gml;
using System;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class IndependentSectionCardinalDirectionPropertyValidator : IValidator<IndependentSectionExtraction>,
                                                                               IValidator<CityModelExtraction>
    {
        public string Name { get { return "independentSectionCardinalDirection"; } }

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            long[] cardinalDirections = extraction.ProjectProperties.IndependentSectionCardinalDirection;

            if (cardinalDirections == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else if (cardinalDirections.Length > 4)
            {
                // More than four entries stops the check here. An empty array passes every rule.
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                // Every ordered pair is compared, so each duplicate pair is reported twice. For
                // example, [1, 2, 1] gives errors at i=0,k=2 and at i=2,k=0.
                for (int i = 0; i < cardinalDirections.Length; i++)
                {
                    for (int k = 0; k < cardinalDirections.Length; k++)
                    {
                        if (k == i)
                            continue;
                        if (cardinalDirections[i] == cardinalDirections[k])
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CardinalDirectionDuplicate", new string[] { cardinalDirections[i].ToString() }), extraction.IndependentSection.AddIDText());
                        }
                    }
                }

                // Membership runs independently of the duplicate check. A repeated unknown code
                // therefore gets both duplicate and code-list errors, the latter once per
                // occurrence.
                for (int i = 0; i < cardinalDirections.Length; i++)
                {
                    bool isExist = CardinalDirection.Values.Contains(cardinalDirections[i]);
                    if (!isExist)
                    {
                        output.OutputError(GeneralErrors.NotInCodeListWithWrongValue(Name, cardinalDirections[i].ToString()), extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}
