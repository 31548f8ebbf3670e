/*
 * Checks that each independent section part's room has a gml id, that the id starts with "BBK_",
 * and that the segment after the first underscore parses as a Guid. The checks run in that order
 * and stop at the first failure, so each room gets at most one error. The city-model overload
 * applies the check to every part in list order.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class GmlIDPropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "id";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.Id == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            // The comparison is ordinal and case-sensitive, so a lowercase "bbk_" prefix fails
            // here.
            if (!extraction.Room.Id.Value.StartsWith("BBK_"))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            string id = extraction.Room.Id.Value;
            // The prefix check guarantees at least one underscore, so index 1 exists. Only the
            // text between the first and second underscores is parsed. For "BBK_<guid>_extra", the
            // trailing "_extra" is ignored.
            string splittedId = id.Split('_')[1];
            Guid newGuid;
            // Guid.TryParse accepts several formats, such as with or without hyphens, or wrapped
            // in braces.
            if (!Guid.TryParse(splittedId, out newGuid))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
