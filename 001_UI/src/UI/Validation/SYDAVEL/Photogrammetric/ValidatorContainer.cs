/*
 * Runs the photogrammetric validation of a city model. First it sets the extraction's project
 * variant from the tender registration number, then it passes the same extraction and output to
 * four child containers in a fixed order.
 */
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Core.Output;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Photogrammetric
{
    public sealed class ValidatorContainer : UI.Validation.Core.IValidator<CityModelExtraction>
    {
        #region Properties
        public string Name
        {
            get
            {
                return GetType().FullName;
            }
        }

        /// <summary>
        /// The child containers run in this order: building, building installation, building part,
        /// then city model. Each receives the same extraction and output.
        /// </summary>
        public readonly UI.Validation.Core.IValidator<CityModelExtraction>[] Validators =
        {
            new Photogrammetric.VBuilding.ValidatorContainer(),
            new Photogrammetric.VBuildingInstallation.ValidatorContainer(),
            new Photogrammetric.VBuildingPart.ValidatorContainer(),
            new Photogrammetric.VCityModel.ValidatorContainer()
        };

        #endregion
        #region Methods
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Runs before any child validator so that all of them see the MaksProjectType set
            // here.
            DetectValidationType(extraction);


            for (int i = 0; i < Validators.Length; i++)
            {
                Validators[i].Validate(extraction, output);
            }
        }

        void DetectValidationType(CityModelExtraction extraction)
        {
            if (extraction.ProjectType != ValidationProjectType.Lite && extraction.BuildingExtraction != null &&
                extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber != null &&
                extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber.Length != 0)
            {
                string tenderRegNumber = extraction.BuildingExtraction.ProjectProperties.TenderRegistrationNumber[0];
                // The first four characters of the first tender registration number are read as a
                // year. For example, "2019/55" gives 2019, which maps to F2020, and "2022-7" gives
                // 2022, which maps to F2023. Lite projects, numbers shorter than four characters,
                // and non-numeric prefixes leave MaksProjectType unchanged.
                if (tenderRegNumber != null && tenderRegNumber.Length >= 4 && int.TryParse(tenderRegNumber.Substring(0, 4), out int result))
                {
                    if (result <= 2020)
                        extraction.MaksProjectType = ValidationMaksProjectType.F2020;
                    else if (result >= 2021)
                        extraction.MaksProjectType = ValidationMaksProjectType.F2023;
                }
            }
        }


        #endregion
    }
}
