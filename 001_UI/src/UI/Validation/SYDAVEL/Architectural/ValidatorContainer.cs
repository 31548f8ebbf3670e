/*
 * Top-level architectural validation. It first derives the project type and MAKS project type from
 * the first tender registration number, then runs every section container in order. The door and
 * window containers run only when the derived type is V2022, so type detection must precede the
 * loops. Exceptions from the containers are not caught here; each nested container handles its
 * own.
 */
using System;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.Architectural.VArchitecturalBuildingGroup;
using UI.Validation.SYDAVEL.Architectural.VBalcony;
using UI.Validation.SYDAVEL.Architectural.VBuilding;
using UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection;
using UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart;
using UI.Validation.SYDAVEL.Architectural.VCityModel;
using UI.Validation.SYDAVEL.Architectural.VCommonArea;
using UI.Validation.SYDAVEL.Architectural.VCommonAreaInterior;
using UI.Validation.SYDAVEL.Architectural.VDoor;
using UI.Validation.SYDAVEL.Architectural.VISPInterior;
using UI.Validation.SYDAVEL.Architectural.VStorey;
using UI.Validation.SYDAVEL.Architectural.VTerrace;
using UI.Validation.SYDAVEL.Architectural.VWindow;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural
{
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Reports the full type name, which distinguishes this container from the nested
        /// containers that share its simple name.
        /// </summary>
        public string Name { get { return GetType().FullName; } }
        public readonly IValidator<CityModelExtraction>[] Validators = new IValidator<CityModelExtraction>[]
        {
            new VArchitecturalBuildingGroup.ValidatorContainer(),
            new VBalcony.ValidatorContainer(),
            new VBuilding.ValidatorContainer(),
            new VBuildingIndependentSection.ValidatorContainer(),
            new VBuildingIndependentSectionPart.ValidatorContainer(),
            new VCityModel.ValidatorContainer(),
            new VCommonArea.ValidatorContainer(),
            new VCommonAreaInterior.ValidatorContainer(),
            new VISPInterior.ValidatorContainer(),
            new VStorey.ValidatorContainer(),
            new VTerrace.ValidatorContainer()
        };

        /// <summary>
        /// These run only after the general containers and only for V2022 projects.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsV2022 = new IValidator<CityModelExtraction>[]
        {
            new VDoor.ValidatorContainer(),
            new VWindow.ValidatorContainer(),
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            DetectValidationType(extraction);

            for (int i = 0; i < Validators.Length; i++)
            {
                Validators[i].Validate(extraction, output);
            }

            if (extraction.ProjectType == ValidationProjectType.V2022)
            {
                for (int i = 0; i < ValidatorsV2022.Length; i++)
                {
                    ValidatorsV2022[i].Validate(extraction, output);
                }
            }
        }

        /// <summary>
        /// Acts only when a building extraction exists and its tender registration number array is
        /// non-empty; otherwise both project types keep their existing values.
        /// </summary>
        private void DetectValidationType(CityModelExtraction extraction)
        {
            if (extraction.BuildingExtraction != null && extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber != null && extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber.Length > 0)
            {
                string tenderRegistrationNumber = extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber[0];

                // A Lite project type is never overwritten. Any other type becomes V2019 for
                // numbers starting "2018" and V2022 otherwise, so "2021/55" yields V2022.
                if (extraction.ProjectType != ValidationProjectType.Lite)
                {
                    if (tenderRegistrationNumber.StartsWith("2018"))
                    {
                        extraction.ProjectType = ValidationProjectType.V2019;
                    }
                    else
                    {
                        extraction.ProjectType = ValidationProjectType.V2022;
                    }
                }

                // An empty first entry marks a continuity project for the MAKS type.
                if (string.IsNullOrEmpty(tenderRegistrationNumber))
                {
                    extraction.MaksProjectType = ValidationMaksProjectType.Continuity;
                }
                else
                {
                    int tenderNo;
                    // Only the first four characters are parsed. "2017..." gives M2018, "2020..."
                    // gives M2020, and "2024..." gives M2023. The three ranges cover every
                    // integer, so any parsed prefix sets a type, while a prefix such as "AB12" or
                    // a number shorter than four characters leaves the MAKS type unchanged.
                    if (tenderRegistrationNumber.Length >= 4 && int.TryParse(tenderRegistrationNumber.Substring(0, 4), out tenderNo))
                    {
                        if (tenderNo <= 2018)
                        {
                            extraction.MaksProjectType = ValidationMaksProjectType.M2018;
                        }
                        else if (tenderNo >= 2019 && tenderNo <= 2020)
                        {
                            extraction.MaksProjectType = ValidationMaksProjectType.M2020;
                        }
                        else if (tenderNo >= 2021)
                        {
                            extraction.MaksProjectType = ValidationMaksProjectType.M2023;
                        }
                    }
                }
            }
        }
    }
}
