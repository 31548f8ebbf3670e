/*
 * Checks the additionalNote project property of each independent section and writes findings to
 * the shared output, tagged with the section's ID text. A missing property is reported as not
 * found, and more than one value as a duplicate. Otherwise a value that is not empty and not a
 * lone "-" must pass IsAllUpperCased. The city-model overload forwards every independent section
 * extraction to the per-section check.
 */
using Gml;
using NetTopologySuite.Geometries;
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class AdditionalNotePropertyValidator : IValidator<IndependentSectionExtraction>,
                                                          IValidator<CityModelExtraction>
    {
        public string Name { get { return "additionalNote"; } }

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            if (extraction.ProjectProperties.AdditionalNote == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
                return;
            }
            else
            {
                string additionalNote = extraction.ProjectProperties.AdditionalNote[0];
                // A duplicate is reported on its own, and the case check is skipped for that
                // section.
                if (extraction.ProjectProperties.AdditionalNote.Length > 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.IndependentSection.AddIDText());
                }
                else if (additionalNote != String.Empty && additionalNote != "-")
                {
                    // An empty string and a single "-" are accepted as placeholders and never
                    // reach this check.
                    if (!additionalNote.IsAllUpperCased())
                    {
                        output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.IndependentSection.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            // There is no filtering here: every section extraction is checked, in list order.
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }
    }
}
