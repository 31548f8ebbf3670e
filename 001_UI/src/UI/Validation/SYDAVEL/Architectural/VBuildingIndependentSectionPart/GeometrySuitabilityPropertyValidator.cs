/*
 * Checks the GeometrySuitability code values of each independent section part, with rules that
 * depend on the project type. The city-model overload sets the isLite field from
 * ValidationProjectType.Lite and then calls the per-part overload on every part, so the per-part
 * overload depends on that field having been set first. In Lite mode only the first value must
 * equal 1001. Otherwise every value must be in the PartGeometry code list, values other than 1001
 * produce warnings, and 1001 must not appear alongside other values.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using System;
using System.Linq;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using UI.List;
using UI.Localization;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class GeometrySuitabilityPropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Shared between the two overloads. Calling the per-part overload directly uses whatever
        /// value was last set, or false if it was never set.
        /// </summary>
        private bool isLite;
        public string Name => "geometrySuitability";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            bool has1001 = false;
            // A null or empty array produces one not-found error and skips all other checks for
            // this part.
            if (extraction.ProjectProperties.GeometrySuitability == null || extraction.ProjectProperties.GeometrySuitability.Length == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }
            else
            {
                long[] GeometrySuitabilityLocal = extraction.ProjectProperties.GeometrySuitability;
                if (isLite)
                {
                    // In Lite mode only index 0 is checked; any further values are ignored.
                    if (GeometrySuitabilityLocal[0] != 1001)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISPGeometrySuitability"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
                else
                {
                    for (int i = 0; i < GeometrySuitabilityLocal.Length; i++)
                    {
                        // Each value is checked independently, so one value can produce both a
                        // code-list error and a warning.
                        if (!PartGeometry.Values.Contains(GeometrySuitabilityLocal[i]))
                        {
                            output.OutputError(GeneralErrors.NotInCodeListMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                        }

                        if (GeometrySuitabilityLocal[i] != 1001)
                        {
                            output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_WarningCodeList", "Room GeometrySuitability", GeometrySuitabilityLocal[i].ToString()), GeneralUtilities.AddIDText(extraction.Room));
                        }
                        else
                        {
                            has1001 = true;
                        }
                    }

                    // For example, [1001, 1002] gives a warning for 1002 and then this logic
                    // error. [1001, 1001] gives no warnings but still gives this error, because
                    // the length is 2.
                    if (has1001 && GeometrySuitabilityLocal.Length > 1)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GeometrySuitabilityLogicError"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            isLite = (extraction.ProjectType == ValidationProjectType.Lite);
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
