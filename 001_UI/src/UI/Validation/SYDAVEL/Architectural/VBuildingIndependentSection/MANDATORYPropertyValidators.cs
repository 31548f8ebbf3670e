/*
 * Mandatory-property checks for the independent sections of continuity projects. Each class
 * inspects one project property array: a null array is reported as not found, and any length other
 * than exactly one is reported as a duplicate. The lot validator also requires its single value to
 * be non-empty and to be two integers joined by one slash, with the first not greater than the
 * second. Each class's city-model overload runs its per-section check over every independent
 * section, but only when the project type is Continuity; for other types nothing is reported.
 */
using Gml;
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    /// <summary>
    /// Validates the propertyLot project property; Name also serves as the property name in the
    /// not-found and duplicate messages.
    /// </summary>
    public sealed class PropertyLotPropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "propertyLot";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.PropertyLot == null)
            {
                output.OutputError(
                    GeneralErrors.NotFoundMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else if (extraction.ProjectProperties.PropertyLot.Length != 1)
            {
                // An empty array (length 0) also lands here and gets the duplicate message, not
                // the not-found one.
                output.OutputError(
                    GeneralErrors.DuplicateValueMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else if (string.IsNullOrEmpty(extraction.ProjectProperties.PropertyLot[0]))
            {
                // A single null or empty string counts as missing.
                output.OutputError(
                    GeneralErrors.NotFoundMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else
            {
                string propertyLot = extraction.ProjectProperties.PropertyLot[0];
                // A value with no slash at all, such as "125", is a format error.
                if (propertyLot.IndexOf("/") == -1)
                {
                    output.OutputError(
                        LocalizationManager.GetLocalizedWordForKey("LK_InvalidPropertyLotFormat"),
                        GeneralUtilities.AddIDText(extraction.IndependentSection));
                }
                else
                {
                    string[] splited = propertyLot.Split('/');
                    // More than one slash, as in "1/2/3", splits into three parts and is rejected.
                    if (splited.Length != 2)
                    {
                        output.OutputError(
                            LocalizationManager.GetLocalizedWordForKey("LK_InvalidPropertyLotFormat"),
                            GeneralUtilities.AddIDText(extraction.IndependentSection));
                    }
                    else
                    {
                        // Both sides must parse as int. "12/" and "a/5" fail because the empty or
                        // non-numeric side does not parse, and a number beyond int range fails the
                        // same way.
                        if (int.TryParse(splited[0], out int blockNumber) && int.TryParse(splited[1], out int parcelNumber))
                        {
                            // Worked example: "12/34" gives 12 ≤ 34 and passes; "34/12" gives 34 >
                            // 12 and is reported; equal numbers such as "7/7" pass.
                            if (blockNumber > parcelNumber)
                            {
                                output.OutputError(
                                    LocalizationManager.GetLocalizedWordForKey("LK_InvalidPropertyLotFormat"), 
                                    GeneralUtilities.AddIDText(extraction.IndependentSection));
                            }
                        }
                        else
                        {
                            output.OutputError(
                                LocalizationManager.GetLocalizedWordForKey("LK_InvalidPropertyLotFormat"),
                                GeneralUtilities.AddIDText(extraction.IndependentSection));
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Only Continuity projects are checked; any other type produces no output from this
            // validator.
            if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }


    /// <summary>
    /// Checks that registeredFloorDefinition holds exactly one value; unlike the lot check, the
    /// content of that value is not examined.
    /// </summary>
    public sealed class RegisteredFloorDefinitionPropertyValidator : IValidator<IndependentSectionExtraction>
    {
        public string Name => "registeredFloorDefinition";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.RegisteredFloorDefinition == null)
            {
                output.OutputError(
                    GeneralErrors.NotFoundMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else if (extraction.ProjectProperties.RegisteredFloorDefinition.Length != 1)
            {
                // Covers both an empty array and more than one value.
                output.OutputError(
                    GeneralErrors.DuplicateValueMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }


    /// <summary>
    /// Same exactly-one-value rule, applied to registeredInstallation.
    /// </summary>
    public sealed class RegisteredInstallationPropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "registeredInstallation";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.RegisteredInstallation == null)
            {
                output.OutputError(
                    GeneralErrors.NotFoundMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else if (extraction.ProjectProperties.RegisteredInstallation.Length != 1)
            {
                output.OutputError(
                    GeneralErrors.DuplicateValueMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }


    /// <summary>
    /// Same exactly-one-value rule, applied to registeredQuality.
    /// </summary>
    public sealed class RegisteredQualityPropertyValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "registeredQuality";

        public void Validate(IndependentSectionExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.RegisteredQuality == null)
            {
                output.OutputError(
                    GeneralErrors.NotFoundMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
            else if (extraction.ProjectProperties.RegisteredQuality.Length != 1)
            {
                output.OutputError(
                    GeneralErrors.DuplicateValueMessage(Name),
                    GeneralUtilities.AddIDText(extraction.IndependentSection));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.MaksProjectType == ValidationMaksProjectType.Continuity)
            {
                for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
                {
                    Validate(extraction.IndependentSectionExtractions[i], output);
                }
            }
        }
    }
}
