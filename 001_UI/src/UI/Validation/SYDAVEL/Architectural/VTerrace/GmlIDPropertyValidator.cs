/*
 * Checks the terrace gml id: it must exist, start with TRS_, and have a GUID between the first and
 * second underscore. Checking stops at the first rule that fails, so only that one is reported.
 * The city-model overload runs this check for each terrace.
 */
using System;
using UI.Validation.Core;
using Gml;
using UI.Validation.Core.Output;
using UI.Validation.Utility;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using ProjNet.CoordinateSystems;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class GmlIDPropertyValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "id"; } }

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.Terrace.Id.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Terrace.AddIDText());
                return;
            }
            if (!extraction.Terrace.Id.Value.StartsWith("TRS_"))
            {
                output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_IDInitialError", new string[]{ "TRS_" }), extraction.Terrace.AddIDText());
                return;
            }

            // The StartsWith check guarantees an underscore, so index 1 always exists. For TRS_
            // followed by a GUID and then _x, only the GUID part is parsed, and TRS_ alone yields
            // an empty string that fails parsing.
            string prefix = extraction.Terrace.Id.Value;
            string guidCandidate = prefix.Split('_')[1];

            Guid tempGUID;
            if (!Guid.TryParse(guidCandidate, out tempGUID))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), extraction.Terrace.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
