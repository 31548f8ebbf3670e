/*
 * Requires each independent section's gml id to exist, to start with "BB_", and to carry a
 * parseable GUID after that prefix. Each failure produces one error on the shared output. The
 * city-model overload runs the check on every independent section extraction.
 */
using Gml;
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class GmlIDPropertyValidator : IValidator<IndependentSectionExtraction>,
                                                 IValidator<CityModelExtraction>
    {
        public string Name { get { return "id"; } }

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            if (extraction.IndependentSection.Id == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else if (!extraction.IndependentSection.Id.Value.StartsWith("BB_"))
            {
                // A missing prefix is reported as an invalid id, and the GUID check is skipped.
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                string id = extraction.IndependentSection.Id.Value;
                // The "BB_" prefix guarantees at least two parts after splitting. Only the text
                // between the first and second underscore is parsed, so "BB_<guid>_x" passes if
                // the GUID part is valid.
                string[] idSplited = id.Split('_');
                Guid guidResult;

                // Guid.TryParse accepts the usual GUID text formats. Because it gives false
                // instead of throwing on bad input, a bad id yields an error rather than an
                // exception.
                if (!Guid.TryParse(idSplited[1], out guidResult))
                {
                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.IndependentSection.AddIDText());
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
