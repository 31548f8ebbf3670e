using UI.Validation.Core;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Core.Output;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Validator for the parcel number property of the building.
    /// </summary>
    public sealed class ParcelNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Validator name.
        /// </summary>
        public string Name { get { return "parcelNumber"; } }

        /// <summary>
        /// Validates extraction properties and reports properties.
        /// </summary>
        /// <param name="extraction">Building extraction.</param>
        /// <param name="output">Validation output to report.</param>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            //check parcel no missing  
            if (extraction.ProjectProperties.ParcelNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                //check parcel no repeat
                string[] ps = extraction.ProjectProperties.ParcelNumber;
                // A single empty or null entry counts as a missing parcel number, the same as a
                // null array.
                if (ps.Length == 1 && string.IsNullOrEmpty(ps[0]))
                {
                    output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Building));

                    // check if parcel no all upper cased
                }
                else if (ps.Length > 1)
                {
                    // More than one value is reported as a duplicate, whatever the values are.
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
                }
                else if (!GeneralUtilities.IsAllUpperCased(ps[0]))
                {
                    // Only a single non-empty value reaches the upper-case check.
                    output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), GeneralUtilities.AddIDText(extraction.Building));
                }
            }
        }

        /// <summary>
        /// This overload needs no database value and checks only the building's own parcel number.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {

            Validate(extraction.BuildingExtraction,output);
        }
    }
}
