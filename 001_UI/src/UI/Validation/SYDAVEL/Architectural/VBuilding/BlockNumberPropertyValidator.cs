/*
 * Checks a building's block-number property, reporting at most one error. The checks run in order:
 * the property must exist, hold exactly one value, and be all upper case according to
 * GeneralUtilities.IsAllUpperCased. When those pass and the first Takbis property identity number
 * is -1, the block number must also be "-1". The city-model overload only forwards the building
 * extraction.
 */
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Architectural model asamasini dogrulamak icin implement edilen validator sinifi.
    /// </summary>
    public sealed class BlockNumberPropertyValidator : IValidator<CityModelExtraction>, IValidator<BuildingExtraction>
    {
        public string Name
        {
            get => "blockNumber";
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BlockNumber == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                // Only this first value is used by the later checks. A two-value array stops at
                // the duplicate error below and never reaches them.
                string blockNumber = extraction.ProjectProperties.BlockNumber[0];

                if (extraction.ProjectProperties.BlockNumber.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
                }
                else if (GeneralUtilities.IsAllUpperCased(blockNumber) == false)
                {
                    output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    // A null identity array or a first value of 0 skips the Takbis rule, and any
                    // value other than -1 imposes nothing either. For example, identity [-1] with
                    // block "5" reports LK_TakbisBlockNumberMinusOne, while block "-1" passes.
                    if(extraction.ProjectProperties.TakbisPropertyIdentityNumber != null
                        && extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != 0)
                    {
                        if(extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1)
                        {
                            if(blockNumber != "-1")
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_TakbisBlockNumberMinusOne"), extraction.Building.AddIDText());
                            }
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }
}
