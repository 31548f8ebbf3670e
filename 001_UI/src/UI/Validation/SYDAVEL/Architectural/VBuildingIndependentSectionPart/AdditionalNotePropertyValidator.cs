/*
 * Checks each independent section part's additionalNote project property. A missing property or
 * more than one value is reported, and a single value must be all upper case. The
 * CityModelExtraction overload runs the per-part check over every part in order, and every error
 * is tagged with the room's ID text.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    /// <summary>
    /// Validates 'additionalNote' property
    /// Room
    /// </summary>
    public sealed class AdditionalNotePropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "additionalNote";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.AdditionalNote == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Room.AddIDText());
                // Returning here keeps the index read below from running on a null array.
                return;
            }

            string additionalNote = extraction.ProjectProperties.AdditionalNote[0];

            // With two or more values only the duplicate error is reported, never a case error. A
            // lone "-" bypasses the case check entirely.
            if (extraction.ProjectProperties.AdditionalNote.Length > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Room.AddIDText());
            }
            else if (additionalNote != "-")
            {
                if (!additionalNote.IsAllUpperCased())
                {
                    output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.Room.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Parts are visited in list order, so errors appear in the same order as the parts.
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
